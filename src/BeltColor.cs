/*
 * Tints the body sprite with the color for the highest index whose earned flag is set.
 */
using UnityEngine;

public class BeltColor : MonoBehaviour
{
	public Color[] mColors;
	
	private void Awake()
	{
		int highestIndex = 0;
		
		for(int i = 0; i < 9; i++)
		{
			if(NoStatBool.Find("IsEarnedB" + i).value == true)
			{
				highestIndex = i;
			}
		}
		
		tk2dSprite body = transform.FindChild("Root/Default/Body/Sprite").GetComponent<tk2dSprite>();
		
		// Index 8 with five colors clamps to 4, the last color.
		highestIndex = Mathf.Clamp(highestIndex, 0, mColors.Length - 1);
		body.color = mColors[highestIndex];
	}
}
