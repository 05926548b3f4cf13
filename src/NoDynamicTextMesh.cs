/*
 * Sets text on the tk2dTextMesh on this object, optionally adding thousands separators through
 * NoUtil.
 */
using UnityEngine;

[RequireComponent(typeof(tk2dTextMesh))]
[AddComponentMenu("Prisavio/Gui/NoDynamicTextMesh")]
public class NoDynamicTextMesh : MonoBehaviour {
	public bool mIsCommaSeperated = false;
	private tk2dTextMesh mTextMesh;
	
	void Awake () {
		mTextMesh = GetComponent<tk2dTextMesh>();
	}
	
	public void SetText(string inString)
	{
		if (mIsCommaSeperated)
		{
			mTextMesh.text = NoUtil.GetComaSeperatedValue(inString);
		}else
		{
			mTextMesh.text = inString;
		}
		
		// Commit rebuilds the mesh so the new text is shown.
		mTextMesh.Commit();
	}
}
