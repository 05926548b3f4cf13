/*
 * Marks a pooled object and carries its pool key. ReturnToPool raises HandleReturnToPool with that
 * key and does nothing when no pool has subscribed.
 */
using UnityEngine;

public class NoPoolInstance : MonoBehaviour {
	public int mInstanceCount = 0;
	public delegate void OnObjectString(NoPoolInstance inNoPoolInstance, string inKey);
	public event OnObjectString HandleReturnToPool;
	private string mKey;
	
	public string key
	{
		get
		{
			return mKey;
		}
		set
		{
			mKey = value;
		}
	}
	
	public void ReturnToPool()
	{
		if (HandleReturnToPool != null)
		{
			HandleReturnToPool(this, mKey);
		}
	}
}
