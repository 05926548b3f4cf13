using UnityEngine;

public class Value : MonoBehaviour
{
	public int mPoints = 0;
	public int mCoins = 0;
	
	private void Awake()
	{
		GetComponent<Health>().HandleDeath += OnDeath;
	}
	
	private void OnDeath()
	{
		Results.sScore += mPoints * Game.sInstance.multiplier;
		Results.sCoin += mCoins;
		
		switch (GetComponent<ActorInfo>().mPrefabType)
		{
		case ActorPool.PrefabType.kEasy:
			Results.sEasy++;
			break;
			
		case ActorPool.PrefabType.kMedium:
			Results.sMedium++;
			break;
			
		case ActorPool.PrefabType.kHard:
			Results.sHard++;
			break;
			
		case ActorPool.PrefabType.kUltra:
			Results.sUltra++;
			break;
			
		case ActorPool.PrefabType.kDisappear:
			Results.sDisappear++;
			break;
			
		case ActorPool.PrefabType.kSplit:
			Results.sSplit++;
			break;
			
		case ActorPool.PrefabType.kSplitMini:
			Results.sSplitMini++;
			break;
		}
	}
}
