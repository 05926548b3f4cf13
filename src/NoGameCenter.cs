using UnityEngine;

public class NoGameCenter : MonoBehaviour
{
	public static NoGameCenter sInstance;
	
	private void Awake()
	{
		sInstance = this;
	}
	
	public void ReportScore(int inScore, string inLeaderboardId)
	{
		Social.ReportScore(inScore, inLeaderboardId, OnReportScore);
	}
	
	private void OnReportScore(bool inIsSuccess)
	{
		Debug.Log("NoGameCenter: ReportScore " + inIsSuccess);
	}
}
