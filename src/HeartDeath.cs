/*
 * At game over, unless the game ended by timeout, swaps the heart's full visual for its death
 * particles.
 */
using UnityEngine;

public class HeartDeath : MonoBehaviour 
{
	private GameObject mDeathParticles;
	private GameObject mVisable;

	private void Start()
	{
		Game.sInstance.HandleGameOver += OnGameOver;
		
		mDeathParticles	= transform.FindChild("Visuals/DeathParticles").gameObject;
		mVisable 		= transform.FindChild("Visuals/Full").gameObject;
	}
	
	private void OnGameOver()
	{
		// A timeout ending leaves the heart intact.
		if(Game.sInstance.isGameOverOnTimeout)
		{
			return;
		}
		
		mDeathParticles.SetActive(true);
		mVisable.SetActive(false);
	}
	
}
