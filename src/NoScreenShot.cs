/*
 * In the editor only, pressing mKey saves a numbered PNG at twice screen resolution into mDir. The
 * object survives scene loads and registers the key again after each load.
 */
using UnityEngine;

public class NoScreenShot : MonoBehaviour {
	public KeyCode mKey = KeyCode.S;
	public string mDir = string.Empty;
	public string mName = "screenshot";
	private int mCount = 0;
	
	void Awake () {
		DontDestroyOnLoad(gameObject);
		if (Application.isEditor)
		{
			NoKey.AddEvent(mKey, NoKey.Type.kDown, OnKey);
		}
	}

	void OnKey()
	{
		mCount++;
		Application.CaptureScreenshot(System.IO.Path.Combine(mDir, mName + mCount + ".png"),2);
		Debug.Log("NoScreenShot: Captured");
	}
	
	void OnLevelWasLoaded()
	{
		if (Application.isEditor)
		{
			NoKey.AddEvent(mKey, NoKey.Type.kDown, OnKey);
		}
	}
}
