/*
 * Keeps a ball inside the playfield by bouncing it off the edges of the Boundry rectangle. Each
 * physics step, a coroutine checks the ball's position and moves through three states that only go
 * forward: off-field, overlapping the outer rectangle, then fully inside it. Once the ball is
 * overlapping, it is stopped from leaving the field completely: it is pinned just outside the edge
 * it crossed and its speed along that axis is flipped. Once it is fully inside, it is pinned just
 * inside whichever edge it touches. The loop runs from OnEnable until death or disable clears
 * mIsBouncing.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

public class Bounce : MonoBehaviour {

  /// <summary>
  /// Progress of the ball: kOff while no part of it overlaps the outer bounds, kOuter once it
  /// overlaps, kInner once it lies wholly inside.
  /// </summary>
  private enum State 
  { 
    kOff,
    kOuter,
    kInner
  } 

  private Transform mTransform = null;
  private bool      mIsBouncing = false;
  private bool      mIsOnPlayfield = false;
  /// <summary>
  /// Local radius of the "Col" sphere collider; used to test the edge of the sphere rather than its
  /// centre.
  /// </summary>
  private float     mRadius = 0.0f;
  Rigidbody         mRigidbody = null;
  State             mState = State.kOff;

  private void Awake() {
    mRigidbody = rigidbody;
    mTransform = transform;

    // Requires a child named "Col" holding a SphereCollider.
    mRadius = mTransform.FindChild("Col").GetComponent<SphereCollider>().radius;

    // Death stops the bounce loop at its next iteration.
    GetComponent<Health>().HandleDeath += OnDeath;
  }

  /// <summary>
  /// Runs once per fixed update while mIsBouncing is true; no state ever leads back to kOff.
  /// </summary>
  private IEnumerator BoundryCheck() {
    while (mIsBouncing) {
      switch (mState) {
      case State.kOff: {
        // Any overlap with the rectangle is enough to leave kOff; the ball is not pushed while it
        // is still off-field.
        if (Boundry.sInstance.Contains(mTransform.position, mRadius, Boundry.Bounds.kOuter)) {
          mState = State.kOuter;
        }

        break;
      }

      case State.kOuter: {
        if (Boundry.sInstance.Contains(mTransform.position, mRadius, Boundry.Bounds.kInner)) {
          mState = State.kInner;
        }
        
        else {
          // The ball is partly in but not fully inside, so the outer test only reports a side once
          // the ball is entirely past an edge.
          switch (Boundry.sInstance.GetSideOut(mTransform.position, mRadius, Boundry.Bounds.kOuter)) {
            case Boundry.Side.kNone: 
              break;

            case Boundry.Side.kLeft:{
              Vector3 pos = mTransform.position;
              // Pins the ball with its right edge on the left border, so it just touches the
              // rectangle from outside.
              pos.x = Boundry.sInstance.lowerLeft.x - mRadius;
              // The body is made kinematic while the position is written, then dynamic again
              // before the impulse.
              mRigidbody.isKinematic = true;
              mTransform.position = pos;
              mRigidbody.isKinematic = false;
              // A velocity change of -2·vx flips the x speed: with vx = 3, 3 - 6 = -3.
              mRigidbody.AddForce(-mRigidbody.velocity.x * 2.0f, 0.0f, 0.0f, ForceMode.VelocityChange);
              NoSoundManager.sInstance.Play("Bounce");
              break;
            }
            case Boundry.Side.kRight: {
              Vector3 pos = mTransform.position;
              pos.x = Boundry.sInstance.upperRight.x + mRadius;
              mRigidbody.isKinematic = true;
              mTransform.position = pos;
              mRigidbody.isKinematic = false;
              mRigidbody.AddForce(-mRigidbody.velocity.x * 2.0f, 0.0f, 0.0f, ForceMode.VelocityChange);
              NoSoundManager.sInstance.Play("Bounce");
              break;
            }
            case Boundry.Side.kTop: {
              Vector3 pos = mTransform.position;
              pos.y = Boundry.sInstance.upperRight.y + mRadius;
              mRigidbody.isKinematic = true;
              mTransform.position = pos;
              mRigidbody.isKinematic = false;
              mRigidbody.AddForce(0.0f, -mRigidbody.velocity.y * 2.0f, 0.0f, ForceMode.VelocityChange);
              NoSoundManager.sInstance.Play("Bounce");
              break;
            }
            case Boundry.Side.kBottom: {
              Vector3 pos = mTransform.position;
              pos.y = Boundry.sInstance.lowerLeft.y - mRadius;
              mRigidbody.isKinematic = true;
              mTransform.position = pos;
              mRigidbody.isKinematic = false;
              mRigidbody.AddForce(0.0f, -mRigidbody.velocity.y * 2.0f, 0.0f, ForceMode.VelocityChange);
              NoSoundManager.sInstance.Play("Bounce");
              break;
            }
          }
        }

        break;
      }

      case State.kInner: {
        // After entering, the inner test reports a side as soon as any part of the sphere reaches
        // or crosses an edge.
        switch (Boundry.sInstance.GetSideOut(mTransform.position, mRadius, Boundry.Bounds.kInner)) {
          case Boundry.Side.kNone: {
            break;
          }
          case Boundry.Side.kLeft: {
             Vector3 pos = mTransform.position;
             // Pins the ball so its left edge sits on the left border, inside the rectangle.
             pos.x = Boundry.sInstance.lowerLeft.x + mRadius;
             mRigidbody.isKinematic = true;
             mTransform.position = pos;
             mRigidbody.isKinematic = false;
             mRigidbody.AddForce(-mRigidbody.velocity.x * 2.0f, 0.0f, 0.0f, ForceMode.VelocityChange);
             NoSoundManager.sInstance.Play("Bounce");
             break;
          }
          case Boundry.Side.kRight: {
            Vector3 pos = mTransform.position;
            pos.x = Boundry.sInstance.upperRight.x - mRadius;
            mRigidbody.isKinematic = true;
            mTransform.position = pos;
            mRigidbody.isKinematic = false;
            mRigidbody.AddForce(-mRigidbody.velocity.x * 2.0f, 0.0f, 0.0f, ForceMode.VelocityChange);
            NoSoundManager.sInstance.Play("Bounce");
            break;
          }
          case Boundry.Side.kTop: {
            Vector3 pos = mTransform.position;
            pos.y = Boundry.sInstance.upperRight.y - mRadius;
            mRigidbody.isKinematic = true;
            mTransform.position = pos;
            mRigidbody.isKinematic = false;
            mRigidbody.AddForce(0.0f, -mRigidbody.velocity.y * 2.0f, 0.0f, ForceMode.VelocityChange);
            NoSoundManager.sInstance.Play("Bounce");
            break;
          }
          case Boundry.Side.kBottom: {
            Vector3 pos = mTransform.position;
            pos.y = Boundry.sInstance.lowerLeft.y + mRadius;
            mRigidbody.isKinematic = true;
            mTransform.position = pos;
            mRigidbody.isKinematic = false;
            mRigidbody.AddForce(0.0f, -mRigidbody.velocity.y * 2.0f, 0.0f, ForceMode.VelocityChange);
            NoSoundManager.sInstance.Play("Bounce");
            break;
          }
        }

        break;
      }
    }
    
    // Waiting for the fixed update lines the checks up with physics steps, where velocity changes
    // take effect.
    yield return new WaitForFixedUpdate();
    }
  }

  private void OnDeath() {
    mIsBouncing = false;
  }

  /// <summary>
  /// Every enable restarts from kOff; no loop starts if no Boundry exists yet.
  /// </summary>
  private void OnEnable() {
    mIsBouncing = true;
    mState = State.kOff;

    if (Boundry.sInstance != null) {
      StartCoroutine(BoundryCheck());
    }
  }

  private void OnDisable() {
    mIsBouncing = false;
  }
}
