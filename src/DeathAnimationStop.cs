/*
 * Stops this object's legacy animation, if it has one, when the game ends.
 */
using UnityEngine;

public class DeathAnimationStop : MonoBehaviour 
{
	private void Start()
	{
		Game.sInstance.HandleGameOver += OnGameOver;
	}
	
	private void OnGameOver()
	{
		if(animation != null)
		{
			animation.Stop();
		}
	}
}
