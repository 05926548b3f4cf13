using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Key callbacks checked each Update on the scene's NoKey, made on first use. It is not kept
/// across level loads, so its registrations go with the level.
/// </summary>
public class NoKey : MonoBehaviour
{
	public enum Type
	{
		kDown,
	}
	
	public delegate void OnVoid();
	
	private class KeyEvent
	{
		public KeyCode mKey;
		public Type mType;
		public OnVoid mCallback;
	}
	
	private static NoKey sInstance;
	private List<KeyEvent> mKeyEvents = new List<KeyEvent>();
	
	public static void AddEvent(KeyCode inKey, Type inType, OnVoid inCallback)
	{
		if (sInstance == null)
		{
			sInstance = new GameObject("NoKey").AddComponent<NoKey>();
		}
		
		KeyEvent keyEvent = new KeyEvent();
		keyEvent.mKey = inKey;
		keyEvent.mType = inType;
		keyEvent.mCallback = inCallback;
		sInstance.mKeyEvents.Add(keyEvent);
	}
	
	private void Update()
	{
		for (int i = 0; i < mKeyEvents.Count; i++)
		{
			if (mKeyEvents[i].mType == Type.kDown && Input.GetKeyDown(mKeyEvents[i].mKey))
			{
				mKeyEvents[i].mCallback();
			}
		}
	}
}
