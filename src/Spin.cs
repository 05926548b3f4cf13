/*
 * Turns this transform about its own Z axis at mRate degrees per second until the game ends.
 */
using UnityEngine;

public class Spin : MonoBehaviour 
{
	public float mRate = 30f;
	
	private bool mIsSpinning;
	
	private Transform mTransform;
	
	private void Awake()
	{
		mTransform = transform;
		mIsSpinning = true;
	}
	
	private void Start()
	{
		Game.sInstance.HandleGameOver += OnGameOver;
	}
	
	private void OnGameOver()
	{
		mIsSpinning = false;
	}
	
	private void Update()
	{
		if(mIsSpinning)
		{
			// At the default rate of 30, one turn takes 12 seconds.
			mTransform.Rotate(0f, 0f, mRate * Time.deltaTime, Space.Self);
		}
	}
}
