using UnityEngine;

/// <summary>
/// The round's tallies; Game sets them to zero when a round starts.
/// </summary>
public class Results
{
	public static int sScore;
	public static int sCoin;
	public static int sEasy;
	public static int sMedium;
	public static int sHard;
	public static int sUltra;
	public static int sDisappear;
	public static int sSplit;
	public static int sSplitMini;
	public static float sTime;
	
	public static void Reset()
	{
		sScore = sCoin = sEasy = sMedium = sHard = sUltra = sDisappear = sSplit = sSplitMini = 0;
		sTime = 0f;
	}
}
