/*
 * Takes an actor out of play once it has left the playfield after being hit or killed. A hit
 * schedules a single check one second later. Death instead starts polling that repeats until the
 * actor is wholly outside the outer bounds. Either path reports the removal to Game and
 * deactivates the GameObject, which also stops its coroutines.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

[RequireComponent(typeof(Health))]
public class Deactivate : MonoBehaviour {
  private float           mRadius = 0.0f;
  /// <summary>
  /// Set once death polling begins; it blocks the delayed damage check so only the death path can
  /// deactivate.
  /// </summary>
  private bool            mIsCheckingBoundry = false;
  private Transform       mTransform = null;

  private void Awake() {
    Health health = GetComponent<Health>();
    health.HandleDeath += OnDeath;
    health.HandleDamage += OnDamage;
    mRadius = transform.FindChild("Col").GetComponent<SphereCollider>().radius;
    mTransform = transform;
  }

  private IEnumerator DamageBoundryCheck() {
    yield return new WaitForSeconds(1.0f);

    // Runs only once per hit; if the actor is still overlapping the field after one second,
    // nothing happens.
    if (!mIsCheckingBoundry && !Boundry.sInstance.Contains(mTransform.position, mRadius, Boundry.Bounds.kOuter)) {
      Game.sInstance.FireActorDeactivate();
      gameObject.SetActive(false);
    } 
  }

  private IEnumerator DeathBoundryCheck() {
    while (mIsCheckingBoundry) {
     if (!Boundry.sInstance.Contains(mTransform.position, mRadius, Boundry.Bounds.kOuter)) {
      // After the actor has left the field, a short delay passes before it is deactivated.
      yield return new WaitForSeconds(0.1f);
      Game.sInstance.FireActorDeactivate();
      gameObject.SetActive(false);
     }
      
      yield return null;
    }
  }

  private void OnEnable() {
    mIsCheckingBoundry = false;
  }

  private void OnDeath() {
    mIsCheckingBoundry = true;
    StartCoroutine(DeathBoundryCheck());
  }

  private void OnDamage() {
    StartCoroutine(DamageBoundryCheck());
  }
}
