/*
 * Preloads mCount disabled copies of one prefab from Resources in Awake and hands out the first
 * disabled copy on request. The prefab path is chosen by casting mType to an index into
 * kPrefabDir.
 */
using UnityEngine;

public class ActorPool : MonoBehaviour {
	public enum PrefabType
	{
		kEasy,
		kMedium,
		kHard,
		kStar,
		kCoin,
		kUltra,
		kNunchuck,
		kSword,
		kDisappear,
		kSplit,
		kSplitMini,
		kNone,
		kBomb,
	}
	
	/// <summary>
	/// Entries must stay in PrefabType order, because the enum's integer value indexes this array.
	/// </summary>
	private static readonly string[] kPrefabDir = new string[]
	{
			"Enemies/Easy",		//kEasy
			"Enemies/Medium",	//kMedium
			"Enemies/Hard",		//kHard
			"Weapons/Star",		//kStar
			"Pickups/Coin",		//kCoin
			"Enemies/Ultra",	//kUltra
			"Weapons/Nunchuck",	//kNunchuck
			"Weapons/Sword",	//kSword
			"Enemies/Disappear",//kDisappear
			"Enemies/Split",	//kSplit
			"Enemies/SplitMini",//kSplitMini
			string.Empty,		//kNone
			"Pickups/Bomb",		//kBomb
	};
	
	
	public PrefabType mType;
	public int mCount;
	GameObject[] mGameObjects;
	
	private void Awake()
	{
		GameObject go = Resources.Load(kPrefabDir[(int)mType]) as GameObject;
		
		mGameObjects = new GameObject[mCount];
		for (int i = 0; i < mGameObjects.Length; i++)
		{
			mGameObjects[i] =  Instantiate(go) as GameObject;
			mGameObjects[i].SetActive(false);
		}
	}
	
	/// <summary>
	/// Returns null when every copy is active. The copy is not activated here, so the caller must
	/// enable it, or the next call returns the same object.
	/// </summary>
	public GameObject GetActor()
	{
		for (int i = 0; i < mGameObjects.Length; i++)
		{
			if (!mGameObjects[i].activeInHierarchy)
			{
				return mGameObjects[i];
			}
		}
		
		return null;
	}
}
