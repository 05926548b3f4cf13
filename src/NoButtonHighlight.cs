/*
 * In Awake, clones the button background into a tinted, hidden "Highlight" sibling. The clone is
 * then shown for mTime seconds each time the NoButton on this object raises HandleButtonTriggered.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(NoButton))]
public class NoButtonHighlight : MonoBehaviour {	
	public Color mColor = Color.white;
	public float mOffset = -0.1f;
	public float mTime = 0.1f;
	public GameObject mButtonBackground;
	
	private GameObject mGameObject;
	
	private void Awake()
	{
		mGameObject = Instantiate(mButtonBackground) as GameObject;
		mGameObject.name = "Highlight";
		mGameObject.transform.parent = mButtonBackground.transform.parent;
		mGameObject.transform.position = mButtonBackground.transform.position;
		mGameObject.transform.rotation = mButtonBackground.transform.rotation;
		// Translate works in local space, so the copy moves mOffset along its own z axis and sits
		// at a different depth from the background.
		mGameObject.transform.Translate(0,0,mOffset);
		
		// Only tk2dSprite or tk2dSlicedSprite copies are tinted; any other kind keeps its color.
		if (mGameObject.GetComponent<tk2dSprite>() != null)
		{
			mGameObject.GetComponent<tk2dSprite>().color = mColor;
		}else if (mGameObject.GetComponent<tk2dSlicedSprite>() != null)
		{
			mGameObject.GetComponent<tk2dSlicedSprite>().color = mColor;	
		}
		
		GetComponent<NoButton>().HandleButtonTriggered += OnButtonTriggered;
		mGameObject.SetActive(false);
	}
	
	private void OnButtonTriggered()
	{
		StartCoroutine(UpdateHighlight());
	}
	
	/// <summary>
	/// Each trigger starts its own coroutine, so when presses overlap, the first coroutine to
	/// finish hides the highlight.
	/// </summary>
	private IEnumerator UpdateHighlight()
	{
		mGameObject.SetActive(true);
		yield return new WaitForSeconds(mTime);
		mGameObject.SetActive(false);
	}
}
