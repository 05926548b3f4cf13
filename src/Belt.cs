using UnityEngine;

public class Belt : MonoBehaviour
{
	/// <summary>
	/// Each child achievement not yet earned whose goal Results meets is earned and shown.
	/// </summary>
	public void AchievementCheck()
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			BeltAchievement achievement = transform.GetChild(i).GetComponent<BeltAchievement>();
			
			if (achievement != null && !achievement.isEarned && GetResult(achievement.mType) >= achievement.mGoal)
			{
				achievement.isEarned = true;
				Hud.sInstance.SetMessage(achievement.mDescription, true);
			}
		}
	}
	
	private float GetResult(BeltAchievement.Type inType)
	{
		switch (inType)
		{
		case BeltAchievement.Type.kScore:
			return Results.sScore;
			
		case BeltAchievement.Type.kTime:
			return Results.sTime;
			
		case BeltAchievement.Type.kEasy:
			return Results.sEasy;
			
		case BeltAchievement.Type.kMedium:
			return Results.sMedium;
			
		case BeltAchievement.Type.kHard:
			return Results.sHard;
			
		case BeltAchievement.Type.kCoin:
			return Results.sCoin;
			
		case BeltAchievement.Type.kUltra:
			return Results.sUltra;
			
		case BeltAchievement.Type.kDisappear:
			return Results.sDisappear;
			
		case BeltAchievement.Type.kSplit:
			return Results.sSplit;
			
		case BeltAchievement.Type.kSplitMini:
			return Results.sSplitMini;
			
		default: // kAny: every kill
			return Results.sEasy + Results.sMedium + Results.sHard + Results.sUltra + Results.sDisappear + Results.sSplit + Results.sSplitMini;
		}
	}
}
