using UnityEngine;

/// <summary>
/// A bool saved in PlayerPrefs under mKey; false when unset.
/// </summary>
public class NoStatBool : MonoBehaviour
{
	public string mKey = string.Empty;
	
	public bool value
	{
		get
		{
			return PlayerPrefs.GetInt(mKey, 0) != 0;
		}
	}
	
	public void SetStat(bool inValue, bool inIsSave = false)
	{
		PlayerPrefs.SetInt(mKey, inValue ? 1 : 0);
		
		if (inIsSave)
		{
			PlayerPrefs.Save();
		}
	}
	
	/// <summary>
	/// The scene's stat with that key, or null.
	/// </summary>
	public static NoStatBool Find(string inKey)
	{
		Object[] stats = FindObjectsOfType(typeof(NoStatBool));
		
		for (int i = 0; i < stats.Length; i++)
		{
			NoStatBool stat = stats[i] as NoStatBool;
			if (stat.mKey == inKey)
			{
				return stat;
			}
		}
		
		return null;
	}
}
