using UnityEngine;

/// <summary>
/// Marks the camera that NoScreenSpaceSlicedSprite sizes against.
/// </summary>
public class NoScreenSpaceCamera : MonoBehaviour
{
}
