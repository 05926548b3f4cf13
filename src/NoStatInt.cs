using UnityEngine;

/// <summary>
/// An int saved in PlayerPrefs under mKey; 0 when unset.
/// </summary>
public class NoStatInt : MonoBehaviour
{
	public string mKey = string.Empty;
	
	public int value
	{
		get
		{
			return PlayerPrefs.GetInt(mKey, 0);
		}
	}
	
	public void SetStat(int inValue, bool inIsSave = false)
	{
		PlayerPrefs.SetInt(mKey, inValue);
		
		if (inIsSave)
		{
			PlayerPrefs.Save();
		}
	}
	
	/// <summary>
	/// The scene's stat with that key, or null.
	/// </summary>
	public static NoStatInt Find(string inKey)
	{
		Object[] stats = FindObjectsOfType(typeof(NoStatInt));
		
		for (int i = 0; i < stats.Length; i++)
		{
			NoStatInt stat = stats[i] as NoStatInt;
			if (stat.mKey == inKey)
			{
				return stat;
			}
		}
		
		return null;
	}
}
