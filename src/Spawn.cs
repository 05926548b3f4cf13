using UnityEngine;

/// <summary>
/// An actor enters at this position, moving along this transform's up.
/// </summary>
public class Spawn : MonoBehaviour
{
	public enum Type
	{
		kDisappear,
	}
	
	public Type mType;
}
