/*
 * Settles a finished run on wake: adds its coins to the stored total, stores the score if it beats
 * the record, reports the stored score to the leaderboard and shows this run's score. After a
 * pause, longer and with a sound on a new record, it enables the Belt, runs its achievement check
 * and hides itself.
 */
using UnityEngine;
using System.Collections;

public class Score : MonoBehaviour
{
	private bool mIsHighScore = false;
	
	private Belt mBelt;
	private tk2dTextMesh mScoreLabel;
	private tk2dTextMesh mScoreAmount;
	
	private void Awake()
	{
		mScoreLabel  = transform.FindChild("Score/Label").GetComponent<tk2dTextMesh>();
		mScoreAmount = transform.FindChild("Score/Amount").GetComponent<tk2dTextMesh>();
		
		mBelt = FindObjectOfType (typeof(Belt)) as Belt;
		
		NoStatInt coins = NoStatInt.Find("Coins");	
		coins.SetStat(coins.value + Results.sCoin);
		
		NoStatInt score = NoStatInt.Find("Score");
		if(score.value < Results.sScore)
		{
			mIsHighScore = true;
			score.SetStat(Results.sScore, true);
		}
		// The stored value is the best score, which may be higher than this run's.
		NoGameCenter.sInstance.ReportScore(score.value, "LEADERBOARD_ID_PLACEHOLDER");
		
		if(mIsHighScore)
		{
			mScoreLabel.text = "new high score!!!";
		}
		else
		{
			mScoreLabel.text = "score";
		}
		mScoreLabel.Commit();
		mScoreAmount.text = NoUtil.GetComaSeperatedValue(Results.sScore.ToString());
		mScoreAmount.Commit();
		
		Debug.Log("Ninjas:" + (Results.sEasy + Results.sMedium + Results.sHard + Results.sSplit +  Results.sSplitMini + Results.sUltra + Results.sDisappear));
	}
	
	private IEnumerator Start()
	{		
		if(mIsHighScore)
		{
			yield return new WaitForSeconds(0.10f);
			
			NoSoundManager.sInstance.Play("Highscore");
			yield return new WaitForSeconds(3.00f);
		}
		else
		{
			yield return new WaitForSeconds(2.00f);
		}
			
		if(this.gameObject.activeSelf)
		{
			mBelt.gameObject.SetActive(true);
			mBelt.AchievementCheck();

			this.gameObject.SetActive(false);
		}
	}
}
