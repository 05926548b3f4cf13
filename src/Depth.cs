/*
 * Sets the object's z to its y plus an offset. Static objects do this once on enable; others
 * update it every frame while enabled.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class Depth : MonoBehaviour {

  public bool mIsStatic = false;
  /// <summary>
  /// Added to y before it is copied into z.
  /// </summary>
  public float mOffset = 0.0f;

  private bool mIsActive = false;
  private Transform mTransform = null;
  private Vector3 mPos;

  private void Awake() {
    mTransform = transform;
  }

  private void OnEnable() {
    mIsActive = true;

    if (mIsStatic) {
      SetDepth();
      return;
    }

    StartCoroutine(UpdateDepth());
  }

  /// <summary>
  /// Draws the editor gizmo at the point whose y feeds the depth.
  /// </summary>
  private void OnDrawGizmos() { 
    Vector3 pos = transform.position;
    pos.y += mOffset;

    Gizmos.DrawWireSphere(pos, 0.01f);
  }


  private void OnDisable() {
    mIsActive = false;
  }

  private void SetDepth() {
    mPos = mTransform.position;
    // Example: y = 2 with offset -0.5 gives z = 1.5.
    mPos.z = mPos.y + mOffset;
    mTransform.position = mPos;
  }

  private IEnumerator UpdateDepth() {
    // Stops after the frame in which OnDisable clears mIsActive.
    while (mIsActive) {
      SetDepth();
      yield return null;
    }
  }
}
