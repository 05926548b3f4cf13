/*
 * Puts text on the "Message" child's text mesh, which other code reaches through the static
 * instance that Awake sets. Each message raises a counter, and a delayed clear blanks the text
 * only if the counter still matches.
 */
using UnityEngine;
using System.Collections;

public class Hud : MonoBehaviour
{
	public static Hud sInstance;
	public float mMessageTime = 2f;
	
	private int mMessageCount = 0;
	private tk2dTextMesh mMessage;
	
	private void Awake()
	{
		sInstance = this;
		mMessage = transform.FindChild("Message").GetComponent<tk2dTextMesh>();
	}
	
	/// <summary>
	/// A message that is not permanent is cleared after mMessageTime unless another replaces it.
	/// </summary>
	public void SetMessage(string inMessage, bool inIsPermanent)
	{
		// A permanent message raises the count too, so any clear already waiting finds a newer
		// count and does nothing.
		mMessageCount++;
		mMessage.text = inMessage;
		mMessage.Commit();
		
		if (!inIsPermanent)
		{
			StartCoroutine(ClearMessage(mMessageCount));
		}
	}
	
	private IEnumerator ClearMessage(int inMessageCount)
	{
		yield return new WaitForSeconds(mMessageTime);
		
		if (inMessageCount == mMessageCount)
		{
			mMessage.text = string.Empty;
			mMessage.Commit();
		}
	}
}
