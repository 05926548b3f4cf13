using UnityEngine;

public class NoDebug
{
	/// <summary>
	/// Writes the strings on one line, separated by spaces.
	/// </summary>
	public static void Log(params string[] inStrings)
	{
		Debug.Log(string.Join(" ", inStrings));
	}
}
