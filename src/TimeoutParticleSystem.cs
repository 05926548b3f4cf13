/*
 * Deactivates the object once one particle start lifetime has passed after each enable.
 */
using UnityEngine;
using System.Collections;

public class TimeoutParticleSystem : MonoBehaviour 
{
	private void OnEnable()
	{
		StartCoroutine(Timeout());
	}
	
	private IEnumerator Timeout()
	{
		yield return new WaitForSeconds(particleSystem.startLifetime);
		gameObject.SetActive(false);
	}
}
