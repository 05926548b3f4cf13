using System;
using UnityEngine;

/// <summary>
/// The start: does the host's part, as Unity would. Loads "Splash", then reads taps from standard
/// input, one "x y" world point a line, running 0.5 s of game time after each; at the end of input
/// it runs on until the results screen has finished.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Levels.Register();
		Application.LoadLevel("Splash");

		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] parts = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			float x, y;
			if (parts.Length == 2 && float.TryParse(parts[0], out x) && float.TryParse(parts[1], out y))
			{
				Tap(x, y);
			}
			StandIn.Run(0.5f);
		}

		while (Game.sInstance == null || !Game.sInstance.mResults.activeSelf || Game.sInstance.mResults.transform.FindChild("ScorePanel").gameObject.activeSelf)
		{
			StandIn.Run(0.5f);
		}

		// Unity writes the saved prefs when the game quits.
		PlayerPrefs.Save();
	}

	/// <summary>
	/// A touch at a world point: the screen point that the main camera shows there, if any.
	/// </summary>
	public static void Tap(float inX, float inY)
	{
		Camera camera = Camera.main;
		if (camera != null)
		{
			Vector3 offset = new Vector3(inX, inY, 0f) - camera.transform.position;
			float height = camera.orthographicSize * 2f;
			StandIn.Click(new Vector3((offset.x / (height * camera.aspect) + 0.5f) * Screen.width, (offset.y / height + 0.5f) * Screen.height, 0f));
		}
	}
}
