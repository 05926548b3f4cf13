using UnityEngine;

public class NoSoundManager : MonoBehaviour
{
	public static NoSoundManager sInstance;
	
	private void Awake()
	{
		sInstance = this;
	}
	
	/// <summary>
	/// Plays the AudioSource on the child named inName.
	/// </summary>
	public void Play(string inName)
	{
		transform.FindChild(inName).audio.Play();
	}
}
