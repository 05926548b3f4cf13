using UnityEngine;

public class Strike : MonoBehaviour
{
	public delegate void OnVector3(Vector3 inVector3);
	public event OnVector3 HandleStrikeButton;
	public event OnVector3 HandleStrikeCollider;
	
	/// <summary>
	/// A press moves the player to the pointer's world point, keeping its own z.
	/// </summary>
	private void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			pos.z = transform.position.z;
			transform.position = pos;
			
			if (HandleStrikeButton != null)
			{
				HandleStrikeButton(pos);
			}
		}
	}
	
	private void OnTriggerEnter(Collider inCol)
	{
		if (HandleStrikeCollider != null)
		{
			HandleStrikeCollider(inCol.transform.position);
		}
	}
}
