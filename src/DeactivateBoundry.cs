/*
 * Deactivates an object only after it has entered the playfield and then left it, checked every
 * 0.1 seconds. An object that spawns outside the field stays active until it first overlaps the
 * outer bounds. When it leaves again, Game is notified once and the GameObject is turned off.
 */
using UnityEngine;
using System.Collections;

public class DeactivateBoundry : MonoBehaviour {

  private enum State
  {
    /// <summary>
    /// Not yet overlapping the field since enable.
    /// </summary>
    kOffStart,
    kOn,
    kOffEnd
  }

  private Transform   mTransform = null;
  private float       mRadius = 0.0f;
  
  private void Awake() {
    mTransform = transform;
    mRadius = transform.FindChild("Col").GetComponent<SphereCollider>().radius;
  }

  State mState = State.kOffStart;
  
  private void OnEnable() {
    mState = State.kOffStart;
    StartCoroutine(UpdateState());
  }

  private IEnumerator UpdateState() {
    // Exiting the loop is the only route to deactivation, and it needs both transitions in order.
    while (mState != State.kOffEnd) {
   
      switch (mState) {
      case State.kOffStart: {
        if (Boundry.sInstance.Contains(mTransform.position, mRadius, Boundry.Bounds.kOuter)) {
          mState = State.kOn;
        }

        break;
      }

      case State.kOn: {
        if (!Boundry.sInstance.Contains(mTransform.position, mRadius, Boundry.Bounds.kOuter)) {
          mState = State.kOffEnd;
        }

        break;
      }

      }
      
      yield return new WaitForSeconds(0.1f);
    }
    
    Game.sInstance.FireActorDeactivate();
    gameObject.SetActive(false);
  }
}
