using UnityEngine;
using System.Collections;

public class Pickup : MonoBehaviour
{
	public delegate void OnVoid();
	public event OnVoid HandleTimeout;
	public float mTime = 5f;
	
	private void OnEnable()
	{
		StartCoroutine(Timeout());
	}
	
	private IEnumerator Timeout()
	{
		yield return new WaitForSeconds(mTime);
		
		if (HandleTimeout != null)
		{
			HandleTimeout();
		}
		
		gameObject.SetActive(false);
	}
}
