using UnityEngine;

public class Health : MonoBehaviour
{
	public delegate void OnVoid();
	public event OnVoid HandleDamage;
	public event OnVoid HandleDeath;
	public int mHealth = 1;
	private int mCount;
	
	/// <summary>
	/// Refilled on each enable, so a pooled actor comes back whole.
	/// </summary>
	private void OnEnable()
	{
		mCount = mHealth;
	}
	
	/// <summary>
	/// Ignored once dead. The last point fires HandleDeath, any other HandleDamage.
	/// </summary>
	public void Damage()
	{
		if (mCount == 0)
		{
			return;
		}
		
		mCount--;
		if (mCount > 0)
		{
			if (HandleDamage != null)
			{
				HandleDamage();
			}
		}
		else if (HandleDeath != null)
		{
			HandleDeath();
		}
	}
}
