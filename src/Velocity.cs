using UnityEngine;

public class Velocity : MonoBehaviour
{
	public float mSpeed = 1f;
	
	public void SetVelocity(Vector3 inDirection)
	{
		rigidbody.velocity = Vector3.Normalize(inDirection) * mSpeed;
	}
}
