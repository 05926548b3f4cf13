/*
 * Draws a fading streak for each strike, with the tail stretched by the distance from the previous
 * strike point. Both sprites fade from the start color to the end color over one punch time and
 * are then hidden. A strike during a fade restarts that fade instead of starting a second
 * coroutine.
 */
using UnityEngine;
using System.Collections;

public class Streak : MonoBehaviour
{
	public Color mStartColor;
	public Color mEndColor;
	
	private bool mIsAnimating;
	
	private float mTime;
	private float mT;
	private float mLerp;
	
	private tk2dSprite mStartSprite;
	private tk2dSprite mTailSprite;
	
	private Vector3 mLastPos;
	
	private void Awake()
	{
		mStartSprite = transform.FindChild("Root/StreakStart").GetComponent<tk2dSprite>();
		mTailSprite = transform.FindChild("Root/StreakTail").GetComponent<tk2dSprite>();
		
		mStartSprite.gameObject.SetActive(false);
		mTailSprite.gameObject.SetActive(false);
		
		// The fade lasts as long as a punch.
		mTime = FistAnimations.kPunchTime;
		
		mLastPos = transform.position;
	}
	
	private void Start()
	{
		transform.parent.GetComponent<Strike>().HandleStrikeButton += OnStrike;
	}
	
	private void OnStrike(Vector3 inVector3)
	{
		float dist  = Vector3.Distance(inVector3, mLastPos);
		
		// A strike 2 units from the last one scales the tail by 10 on Y.
		mTailSprite.scale = new Vector3(1f, dist * 5f, 1f);
		
		mLastPos = inVector3;
		
		if(!mIsAnimating)
		{
			StartCoroutine(UpdateFade());
		}
		else
		{
			// Resetting the shared timer restarts the fade inside the running coroutine.
			mT = 0f;
		}
	}
	
	private IEnumerator UpdateFade()
	{
		mStartSprite.gameObject.SetActive(true);
		mTailSprite.gameObject.SetActive(true);
		
		mT = 0f;
		mIsAnimating = true;
		while(mIsAnimating)
		{
			mT += Time.deltaTime;
			mLerp = mT / mTime;
			
			mStartSprite.color = Color.Lerp(mStartColor, mEndColor, mLerp);
			mTailSprite.color = mStartSprite.color;
			
			if(mT >= mTime)
			{
				mIsAnimating = false;
			}
			
			yield return null;
		}
		
		mStartSprite.gameObject.SetActive(false);
		mTailSprite.gameObject.SetActive(false);
	}
}
