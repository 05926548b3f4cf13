/*
 * Flashes a marker where each strike collider lands, fading its sprite from the start color to the
 * end color over half a second. The marker child is detached on wake so it stays where placed at
 * its original depth. A new hit during a fade moves it and restarts the fade.
 */
using UnityEngine;
using System.Collections;

public class StrikePoint : MonoBehaviour
{
	private const float kFadeTime = 0.50f;
	
	public Color mStartColor;
	public Color mEndColor;
	
	private bool mIsAnimating;
	
	private float mDepth;
	private float mT;
	
	private Transform mTransform;
	
	private tk2dSprite mSprite;
	
	private void Awake()
	{
		mTransform = transform.FindChild("StrikePoint");
		mDepth = mTransform.position.z;
		
		mSprite = mTransform.GetComponent<tk2dSprite>();
		// Starting at the end color makes the marker look already faded until its first hit.
		mSprite.color = mEndColor;
		mTransform.parent = null;
		mIsAnimating = false;
	}
	
	private void Start()
	{
		transform.parent.GetComponent<Strike>().HandleStrikeCollider += OnStrikeCollider;
	}
	
	private void OnStrikeCollider(Vector3 inVector3)
	{
		inVector3.z = mDepth;
		mTransform.position = inVector3;
		
		if(mIsAnimating)
		{
			mT = 0f;
		}
		else
		{
			StartCoroutine(UpdatePoint());
		}
	}
	
	private IEnumerator UpdatePoint()
	{
		mIsAnimating = true;
		
		mT = 0f;
		while(mT < kFadeTime)
		{
			mT += Time.deltaTime;
			mSprite.color = Color.Lerp(mStartColor, mEndColor, mT / kFadeTime);
			yield return null;
		}
		
		mIsAnimating = false;
	}
}
