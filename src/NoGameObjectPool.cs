using UnityEngine;

public class NoGameObjectPool : MonoBehaviour
{
	public GameObject mPrefab;
	public int mCount = 0;
	
	private GameObject[] mGameObjects;
	
	private void Awake()
	{
		mGameObjects = new GameObject[mCount];
		for (int i = 0; i < mGameObjects.Length; i++)
		{
			mGameObjects[i] = Instantiate(mPrefab) as GameObject;
			mGameObjects[i].SetActive(false);
		}
	}
	
	/// <summary>
	/// The scene's pool on the GameObject named inName, or null.
	/// </summary>
	public static NoGameObjectPool Find(string inName)
	{
		Object[] pools = FindObjectsOfType(typeof(NoGameObjectPool));
		
		for (int i = 0; i < pools.Length; i++)
		{
			NoGameObjectPool pool = pools[i] as NoGameObjectPool;
			if (pool.gameObject.name == inName)
			{
				return pool;
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// The first copy that is not active, or null: the pool never grows.
	/// </summary>
	public GameObject GetGameObject()
	{
		for (int i = 0; i < mGameObjects.Length; i++)
		{
			if (!mGameObjects[i].activeSelf)
			{
				return mGameObjects[i];
			}
		}
		
		return null;
	}
}
