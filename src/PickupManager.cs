using UnityEngine;

public class PickupManager : MonoBehaviour
{
	public static PickupManager sInstance;
	public ActorPool[] mPools;
	
	private void Awake()
	{
		sInstance = this;
	}
	
	/// <summary>
	/// Nothing happens when the chosen pool has no free actor.
	/// </summary>
	public void ReleasePickup(Vector3 inPos, Vector3 inDirection, float inMagnitude)
	{
		GameObject go = mPools[Random.Range(0, mPools.Length)].GetActor();
		
		if (go == null)
		{
			return;
		}
		
		go.transform.position = inPos;
		go.SetActive(true);
		go.GetComponent<Rigidbody>().velocity = inDirection * inMagnitude;
	}
}
