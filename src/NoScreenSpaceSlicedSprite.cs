/*
 * At Start, resizes the tk2dSlicedSprite on this object so that, per axis, it spans the fraction
 * mSize of the view of the scene's NoScreenSpaceCamera.
 */
using UnityEngine;

[AddComponentMenu("Prisavio/Gui/NoScreenSpaceSlicedSprite")]
[RequireComponent(typeof(tk2dSlicedSprite))]
public class NoScreenSpaceSlicedSprite : MonoBehaviour {
	public Vector2 mSize;
	public bool mIsXScreen = true;
	public bool mIsYScreen = true;
	
	private void Start () {
		NoScreenSpaceCamera camera = FindObjectOfType(typeof(NoScreenSpaceCamera)) as NoScreenSpaceCamera;
		SizeSprite(camera);
	}
	
	private void SizeSprite(NoScreenSpaceCamera inCamera)
	{
		if (inCamera == null)
		{
			return;
		}
		tk2dSlicedSprite sprite = GetComponent<tk2dSlicedSprite>();
		
		float pxtoScreen = sprite.Collection.halfTargetHeight;
		Debug.Log(pxtoScreen);
		int width = (int)sprite.dimensions.x;
		int height = (int)sprite.dimensions.y;
		
		if (mIsXScreen)
		{
			// The visible width is orthographicSize*2*aspect. For example, size 5, aspect 1.5,
			// mSize.x 0.5 and halfTargetHeight 2 give 5*2*1.5*0.5*2 = 15. An axis whose flag is
			// off keeps its current dimension, and the cast truncates.
			width = (int)((inCamera.camera.orthographicSize * 2  * inCamera.camera.aspect) * mSize.x * pxtoScreen);
		}
		
		if (mIsYScreen)
		{
			height = (int)((inCamera.camera.orthographicSize * 2) * mSize.y * pxtoScreen);
		}
		
		sprite.dimensions = new Vector2(width, height);
		
	}
}
