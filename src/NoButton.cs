using UnityEngine;

public class NoButton : MonoBehaviour
{
	public delegate void OnVoid();
	public event OnVoid HandleButtonTriggered;
	
	private void OnMouseDown()
	{
		if (HandleButtonTriggered != null)
		{
			HandleButtonTriggered();
		}
	}
}
