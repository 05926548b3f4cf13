/*
 * Aims the fist along each strike's travel direction and holds that pose for the punch time. It
 * then swings back upright over a short recovery, and all updates freeze at game over. Strikes
 * arrive through the sibling Strike component's event, and Streak reuses the punch time for its
 * fade.
 */
using UnityEngine;

public class FistAnimations : MonoBehaviour
{
	private enum State
	{
		kIdle,
		kPunch,
		kRecover
	}
	
	private const float kRecoverTime = 0.05f;
	public const float kPunchTime = 0.4f;
	
	private Animation mDefaultAnimation;
	private bool mIsGameOver = false;
	private float mT;
	private State mState;
	
	private Transform mTransform;
	private Vector3 mLastPos;
	private Vector3 mLastDir;
	
	private void Start()
	{
		mDefaultAnimation = transform.FindChild("Fist/Root/Default").GetComponent<Animation>();
		mDefaultAnimation.Play("Idle");
		mLastPos = transform.position;
		
		GetComponent<Strike>().HandleStrikeButton += OnStrike;
		mTransform = transform.FindChild("Fist/Root");
		mState = State.kIdle;
		
		Game.sInstance.HandleGameOver += OnGameOver;
	}
	
	private void OnGameOver()
	{
		mIsGameOver = true;
	}
	
	private void OnStrike(Vector3 inVector3)
	{
		// Matching z keeps the direction in the XY plane, so a strike from (0,0) to (3,4) points
		// along (0.6,0.8).
		mLastPos.z = inVector3.z;
		mLastDir = Vector3.Normalize(inVector3 - mLastPos);
		mTransform.up = mLastDir;
		mState = State.kPunch;
		mT = 0f;
		
		mLastPos = inVector3;
	}
	
	private void Update()
	{
		if(mIsGameOver)
		{
			return;
		}
		
		switch(mState)
		{
		case State.kIdle:
		{
		}
		break;
		
		case State.kPunch:
		{
			mT += Time.deltaTime;
			if(mT >= kPunchTime)
			{
				mState = State.kRecover;
				mT = 0f;
			}
		}
		break;
		
		case State.kRecover:
		{
			mT += Time.deltaTime;
			if(mT >= kRecoverTime)
			{
				mState = State.kIdle;
				mTransform.up = Vector3.up;
				mT = 0f;
			}
			else
			{
				// Halfway through the 0.05 s recovery, the fist points midway between the strike
				// direction and straight up.
				mTransform.up = Vector3.Slerp(mLastDir, Vector3.up, mT / kRecoverTime);
			}
		}
		break;
		}
	}
}
