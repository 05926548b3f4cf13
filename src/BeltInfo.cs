/*
 * Inspector-set price, name and sprite name for one belt.
 */
using UnityEngine;

public class BeltInfo : MonoBehaviour {

	public int mPrice = 0;
	public string mName = string.Empty;
	public string mSpriteName = string.Empty;
	
}
