/*
 * Static helpers for asset cleanup, colors, number strings, layer masks, random ordering and
 * vector math for ground movement.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;


public class NoUtil {
	/// <summary>
	/// About 1/255, so a 0-255 channel maps to 0-1 and 255 gives 1.
	/// </summary>
	private const float kColor255Multiplier = 0.003921569f;
	
	public static void Cleanup()
	{
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}

	public static Color GetColor(int inR, int inG, int inB, int inA)
	{
		return new Color(inR * kColor255Multiplier, inG * kColor255Multiplier, inB * kColor255Multiplier, inA * kColor255Multiplier);
	}
	
	/// <summary>
	/// Splits 0..1 into Length-1 equal bands and blends the two colors of the band that holds
	/// inPercent. With three colors, 0.75 gives halfway between colors 1 and 2. Color.Lerp clamps,
	/// so values below 0 give the first color and values above 1 give the last. Needs at least two
	/// colors.
	/// </summary>
	public static Color GetColor(Color[] inColors, float inPercent)
	{
		Color a = Color.white;
		Color b = Color.white;
		float colorSpaceWidth = 1.0f / (inColors.Length - 1);
		float lerp = 0.0f;
		float max = colorSpaceWidth * inColors.Length;
		
		if (inPercent > max)
		{
			inPercent = max;
		}
		
		for (int i = 0; i < inColors.Length; i++)
		{
			if (inPercent <= (i+1) * colorSpaceWidth)
			{
				if (i == inColors.Length -1)
				{
					a = inColors[i - 1];
					b = inColors[i];
					lerp = (inPercent - colorSpaceWidth * (i - 1)) / colorSpaceWidth;
					break;
				}
				a = inColors[i];
				b = inColors[i+1];
				lerp = (inPercent - colorSpaceWidth * i) / colorSpaceWidth;
				break;
			}
		}
		return Color.Lerp(a,b,lerp);
	}
	
	/// <summary>
	/// Walks from the right and inserts a comma before every third digit, so "1234567" becomes
	/// "1,234,567". Inserting at i leaves lower indexes unchanged. Expects digits only.
	/// </summary>
	public static string GetComaSeperatedValue(string inString)
	{
		int placeCounter = 0;
		
		for (int i = inString.Length - 1; i >= 1; i--)
		{
			placeCounter++;
			if (placeCounter % 3 == 0)
			{
				inString = inString.Insert(i, ",");
			}
		}
		
		return inString;
	}
	
	/// <summary>
	/// Truncates rather than rounds, so 3.14159 with 2 places gives "3.14".
	/// </summary>
	public static string GetFloatString(float inFloat, int inDecimalPlaces)
	{
		string str =  inFloat.ToString();
		
		// The cut keeps the '.' and the requested digits; with no digits the '.' goes too.
		int cut = str.IndexOf('.') + (inDecimalPlaces > 0 ? inDecimalPlaces + 1 : 0);
		if (str.Contains(".") && cut < str.Length)
		{
			str = str.Remove(cut);
		}
		
		return str;
	}
	
	/// <summary>
	/// Turns a layer index into its bit, so 3 gives 8.
	/// </summary>
	public static int GetMask(int inMask)
	{
		return 1 << inMask;
	}
	
	public static int GetMaskInverse(int inMask)
	{
		return ~inMask;
	}
	
	/// <summary>
	/// Draws without replacement from 0..inCount-1, so every index appears exactly once in random
	/// order.
	/// </summary>
	public static int[] GetRandomIndexes(int inCount)
	{
		int[] toReturn = new int[inCount];
		List<int> poolList = new List<int>();
		
		for (int i = 0; i < inCount; i++)
		{
			poolList.Add(i);
		}
		
		for (int i = 0; i < inCount; i++)
		{
			int rand = UnityEngine.Random.Range(0, poolList.Count);
			toReturn[i] = poolList[rand];
			poolList.RemoveAt(rand);
		}
		
		return toReturn;
	}
	
	/// <summary>
	/// Returns the sign of (forward × toTarget)·up. With forward +z and up +y, a target at +x gives
	/// 1, one at -x gives -1, and one in line gives 0.
	/// </summary>
	public static int GetSide(Vector3 inForward, Vector3 inPos, Vector3 inTargetPos, Vector3 inUp)
	{
		
		
		Vector3 cross = Vector3.Cross(inForward, inTargetPos - inPos);
		float dot = Vector3.Dot(cross, inUp);
		
		
		if (dot > 0)
		{
			return 1;
		}
		else if (dot < 0)
		{
			return -1;
		}
		return 0;
	}
	
	/// <summary>
	/// Removes the part of the velocity along the normal, which should be unit length. With the
	/// normal pointing up and velocity (2,-3,0), bounce 0 gives (2,0,0) and bounce 1 gives (2,3,0).
	/// </summary>
	public static Vector3 GetGroundSlideVelocity(Vector3 inGroundNormal, Vector3 inVelocity, float inBounce = 0)
	{
		return inVelocity - (1 + inBounce) * (Vector3.Dot(inGroundNormal, inVelocity) * inGroundNormal);
	}
	
	public static Vector3 GetGroundDownSlopeNormal(Vector3 inGroundUp)
	{
		if (inGroundUp.y <= 0)
		{
			return Vector3.down;
		}
		
		// The first cross product gives a level vector along the slope, and crossing that with the
		// normal gives the downhill direction. Flat ground gives a zero result.
		Vector3 down = Vector3.Cross(inGroundUp, Vector3.down);
		down = Vector3.Cross(down, inGroundUp);
		down = Vector3.Normalize(down);
		
		return down;
	}
	
	public static void InitMobileDefaults()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		if (Application.isEditor)
		{
			Application.targetFrameRate = -1;
		}else
		{
			Application.targetFrameRate = 60;
		}
	}
	
	public static Quaternion OrientToGround(Vector3 inGroundUp, Vector3 inForward, Vector3 inRight)
	{
		// A forward parallel to the normal would make the cross product zero, so it is first
		// tilted 10 degrees about inRight. Only exact equality is checked.
		if (inForward == inGroundUp)
		{
			inForward = RotateVector(10, inForward, inRight);
		}else if (inForward == -inGroundUp)
		{			
			inForward = RotateVector(-10, inForward, inRight);
		}
		
		Vector3 planeRight = Vector3.Cross(inGroundUp, inForward);
		inForward = Vector3.Cross(planeRight, inGroundUp);
		
		return Quaternion.LookRotation(inForward, inGroundUp);
	}
	
	public static Vector3 RotateVector(float angle, Vector3 inVector, Vector3 inAxisVector)
	{
		return Quaternion.AngleAxis(angle, inAxisVector) * inVector;
	}
	
	public static void Shake(float inX, float inY, float inZ, float inT, Transform inTransform, Vector3 inBasePos)
	{
		// inBasePos is a copy, so the caller's base stays put and each call sets an absolute
		// position.
		if (inX != 0)
		{
			inBasePos.x += Mathfx.Bounce(inT) * inX;
		}
		
		if (inY != 0)
		{
			inBasePos.y += Mathfx.Bounce(inT) * inY;
		}
		
		if (inZ != 0)
		{
			inBasePos.z += Mathfx.Bounce(inT) * inZ;
		}
		
		inTransform.position = inBasePos;
	}
}
