/*
 * Ends a Main round by killing the heart with the Results statics and PlayerPrefs preset, then
 * checks what is saved, printed and shown on the results screen.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The results screen, saved stats and belts.
/// </summary>
public class ResultsScreen : Play
{
	[Fact]
	public void ANewHighScoreIsSavedReportedAndHandsOnToTheBelt()
	{
		Main();
		// The 6 coins already saved plus sCoin 4 are expected to total 10.
		PlayerPrefs.SetInt("Coins", 6);
		Results.sScore = 1234;
		Results.sCoin = 4;
		HeartDies();
		Assert.Equal(10, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(1234, PlayerPrefs.GetInt("Score"));
		string printed = mOut.ToString();
		Assert.Contains("NoGameCenter: ReportScore False", printed);
		Assert.Contains("Label: new high score!!!", printed);
		Assert.Contains("Amount: 1,234", printed);
		StandIn.Run(3.2f);
		Assert.Contains("Sound: Highscore", mOut.ToString());
		Assert.False(Child(Game.sInstance.mResults.transform, "ScorePanel").activeSelf);
	}

	[Fact]
	public void ATiedScoreKeepsThePlainLabel()
	{
		Main();
		// A score of 30 against a saved 30 counts as no new high score.
		PlayerPrefs.SetInt("Score", 30);
		Results.sScore = 30;
		HeartDies();
		Assert.Contains("Label: score", mOut.ToString());
		StandIn.Run(2.1f);
		Assert.DoesNotContain("Highscore", mOut.ToString());
		Assert.False(Child(Game.sInstance.mResults.transform, "ScorePanel").activeSelf);
	}

	[Fact]
	public void BeltsAreEarnedSavedAndColourTheFist()
	{
		Main();
		// 10 coins in a round earns the orange belt, saved under IsEarnedB2. Loading Main again
		// tints the fist sprite orange.
		Results.sCoin = 10;
		HeartDies();
		StandIn.Run(2.1f);
		Assert.Contains("Message: Orange belt: 10 coins in a round", mOut.ToString());
		Assert.Equal(1, PlayerPrefs.GetInt("IsEarnedB2"));
		Assert.Equal(0, PlayerPrefs.GetInt("IsEarnedB0"));
		Main();
		Assert.Equal(new Color(1f, 0.5f, 0f, 1f), Find<tk2dSprite>("Sprite").color);
	}
}
