using UnityEngine;

public class Visable : MonoBehaviour
{
	private GameObject mVisableGameObject;
	
	/// <summary>
	/// The child "Visuals", looked up in Awake.
	/// </summary>
	public GameObject visableGameObject
	{
		get
		{
			return mVisableGameObject;
		}
	}
	
	private void Awake()
	{
		mVisableGameObject = transform.FindChild("Visuals").gameObject;
	}
}
