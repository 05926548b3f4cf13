/*
 * Creates an indicator once on wake and, while this object sits outside the Boundry's outer
 * bounds, pins it to the nearest boundary edge. Each enable shows it and starts a coroutine that
 * moves it every frame and picks which of its three arrows to show. Once the object is back
 * inside, the indicator is hidden.
 */
using UnityEngine;
using System.Collections;

public class OffscreenIndicator : MonoBehaviour 
{	
	private const float kDepth = -1f;
	
	private GameObject mUp;
	private GameObject mLeft;
	private GameObject mRight;
	
	private Transform mIndicator;
	private Transform mTransform;
	
	private void Awake()
	{
		mTransform = transform;
		GameObject indicator = Instantiate(Resources.Load("Enemies/Offscreen")) as GameObject;
		mIndicator = indicator.transform;
		
		mUp = mIndicator.FindChild("Up").gameObject;
		mUp.SetActive(false);
		
		mLeft = mIndicator.FindChild("Left").gameObject;
		mLeft.SetActive(false);
		
		mRight = mIndicator.FindChild("Right").gameObject;
		mRight.SetActive(false);
	}
	
	private void OnEnable()
	{
		mIndicator.gameObject.SetActive(true);
		StartCoroutine(UpdateIndicator());
	}
	
	private void OnDisable()
	{
		if(mIndicator != null)
		{
			mIndicator.gameObject.SetActive(false);
		}
	}
	
	private IEnumerator UpdateIndicator()
	{
		// With no Boundry, the indicator is hidden at once.
		if(Boundry.sInstance != null)
		{
			Vector3 lowerLeft = Boundry.sInstance.lowerLeft;
			Vector3 upperRight = Boundry.sInstance.upperRight;
			
			mUp.SetActive(false);
			mLeft.SetActive(false);
			mRight.SetActive(false);
			
			while(!Boundry.sInstance.Contains(mTransform.position, 0.1f, Boundry.Bounds.kOuter))
			{
				Vector3 pos = mTransform.position;
				// Clamping snaps the indicator onto the boundary rectangle, e.g. x = -12 with
				// lowerLeft.x = -10 gives -10, which selects the left arrow.
				pos.x = Mathf.Clamp(pos.x, lowerLeft.x, upperRight.x);
				pos.y = Mathf.Clamp(pos.y, lowerLeft.y, upperRight.y);
				pos.z = kDepth;
				mIndicator.transform.position = pos;
				
				if(pos.x <= lowerLeft.x)
				{
					if(!mLeft.activeSelf) { mLeft.SetActive(true); }
					if(mRight.activeSelf) { mRight.SetActive(false); }
					if(mUp.activeSelf) { mUp.SetActive(false); }
				}
				else if(pos.x >= upperRight.x)
				{
					if(mLeft.activeSelf) { mLeft.SetActive(false); }
					if(!mRight.activeSelf) { mRight.SetActive(true); }
					if(mUp.activeSelf) { mUp.SetActive(false); }
				}
				else
				{
					// Any position not at the left or right edge shows the up arrow, including one
					// clamped to the bottom.
					if(mLeft.activeSelf) { mLeft.SetActive(false); }
					if(mRight.activeSelf) { mRight.SetActive(false); }
					if(!mUp.activeSelf) { mUp.SetActive(true); }
				}

				yield return null;
			}
		}
	
		mIndicator.gameObject.SetActive(false);
		
	}
}
