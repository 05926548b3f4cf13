/*
 * Holds a belt achievement's type, description and goal, and keeps its earned flag in a NoStatBool
 * on the child "IsEarned", which Awake finds.
 */
using UnityEngine;

public class BeltAchievement : MonoBehaviour {
	public enum Type
	{
		kScore,
		kTime,
		kEasy,
		kMedium,
		kHard,
		kCoin,
		kUltra,
		kDisappear,
		kSplit,
		kSplitMini,
		kAny,
	}
	
	public Type mType;
	public string mDescription = string.Empty;
	public int mGoal= 0;
	private NoStatBool mIsEarnedStat;
	
	public bool isEarned
	{
		get{
			return mIsEarnedStat.value;
		}
		set{
			mIsEarnedStat.SetStat(value, true);
		}
	}
	
	private void Awake()
	{
		mIsEarnedStat = transform.FindChild("IsEarned").GetComponent<NoStatBool>();
	}
}
