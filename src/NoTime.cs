/*
 * Holds a duration split into hours down to thousandths, converts it to and from total seconds,
 * and logs its fields.
 */
using UnityEngine;

public class NoTime {
	public int mHours = 0;
	public int mMinutes = 0;
	public int mSeconds = 0;
	public int mTenths = 0;
	public int mHundreths = 0;
	public int mThousanths = 0;
	public NoTime(int inHours ,int inMinutes, int inSeconds, int inTenths, int inHundreths, int inThousanths)
	{
		mHours = inHours;
		mMinutes = inMinutes;
		mSeconds = inSeconds;
		mTenths = inTenths;
		mHundreths = inHundreths;
		mThousanths = inThousanths;
	}
	
	/// <summary>
	/// For example, 1 h, 2 min, 3 s, 4 tenths, 5 hundredths and 6 thousandths give 3600+120+3+0.456
	/// = 3723.456.
	/// </summary>
	public static float GetFloat(NoTime inTime)
		{
			float toReturn = 0;
			
			toReturn += inTime.mHours * 3600;
			toReturn += inTime.mMinutes * 60;
			toReturn += inTime.mSeconds;
			toReturn += inTime.mTenths * 0.1f;
			toReturn += inTime.mHundreths * 0.01f;
			toReturn += inTime.mThousanths * 0.001f;
			
			return toReturn;
		}
	
	/// <summary>
	/// Each unit takes the whole part of what remains after the larger units are removed,
	/// truncating rather than rounding. For example, 3725 s gives 1 h, 2 min and 5 s. A negative
	/// input yields negative fields.
	/// </summary>
	public static NoTime GetTime(float inSeconds)
	{
		NoTime toReturn = new NoTime(0,0,0,0,0,0);
		
		toReturn.mHours = (int)(inSeconds / 3600f);
		inSeconds -= toReturn.mHours * 3600;
		toReturn.mMinutes = (int)(inSeconds / 60);
		inSeconds -= toReturn.mMinutes * 60;
		toReturn.mSeconds = (int)(inSeconds);
		inSeconds -= toReturn.mSeconds;
		toReturn.mTenths = (int)(inSeconds / 0.1f);
		inSeconds -= toReturn.mTenths * 0.1f;
		toReturn.mHundreths = (int)(inSeconds / 0.01f);
		inSeconds -= toReturn.mHundreths * 0.01f;
		toReturn.mThousanths = (int)(inSeconds / 0.001f);
		inSeconds -= toReturn.mHundreths * 0.001f;
		
		return toReturn;
	}
	
	public static void Log(NoTime inTime)
	{
		NoDebug.Log("H:" + inTime.mHours, "M:" + inTime.mMinutes, "S:" + inTime.mSeconds, "T:" + inTime.mTenths, "H:" + inTime.mHundreths, "T:" + inTime.mThousanths);
	}
}
