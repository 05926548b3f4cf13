/*
 * Spins the Root child about the world Z axis once the parent's Health reports death, until the
 * game ends. Disabling the object returns to idle and stands Root upright again.
 */
using UnityEngine;
using System.Collections;

public class DeathSpin : MonoBehaviour
{
	private enum State
	{
		kIdle,
		kSpin
	}
	
	private const float kSpinRate = 1000f;
	
	private bool mIsGameOver = false;
	private State mState;
	
	private Transform mTransform;
	
	private void Awake()
	{
		mTransform = transform.FindChild("Root");
	}
	
	private void Start()
	{
		transform.parent.GetComponent<Health>().HandleDeath += OnDeath;
		Game.sInstance.HandleGameOver += OnGameOver;
	}
	
	private void OnGameOver()
	{
		mIsGameOver = true;
	}
	
	private void OnEnable()
	{
		mState = State.kIdle;
	}
	
	private void OnDisable()
	{
		mState = State.kIdle;
		mTransform.up = Vector3.up;
	}
	
	private void OnDeath()
	{
		mState = State.kSpin;
		StartCoroutine(UpdateSpin());
	}
	
	private IEnumerator UpdateSpin()
	{
		// At 1000 degrees per second this is about 2.8 turns a second; the loop ends once game
		// over is flagged.
		while(mState == State.kSpin && !mIsGameOver)
		{
			mTransform.Rotate(0f, 0f, kSpinRate * Time.deltaTime, Space.World);
			yield return null;
		}
	}
}
