/*
 * Waits one second, then loads the Main scene.
 */
using UnityEngine;
using System.Collections;

public class Splash : MonoBehaviour {
	
	private IEnumerator Start()
	{
		yield return new WaitForSeconds(1.00f);
		
		Application.LoadLevel("Main");
	}
}
