/*
 * On death, waits mDropDelay and then has PickupManager release a pickup at the current position.
 * The pickup is thrown along the body's velocity at a speed capped at kMaxMagnitude.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(Health))]
public class Drop : MonoBehaviour {

  private const float kMaxMagnitude = 1.0f;

  public float mDropDelay = 0.2f;

  private void Awake() {
    GetComponent<Health>().HandleDeath += OnDeath;
  }

  private IEnumerator DelayDrop() {
    yield return new WaitForSeconds(mDropDelay);
    // Read after the delay, so this is the velocity at release time rather than at death.
    Vector3 direction = Vector3.Normalize(rigidbody.velocity);
    float magnitude = Vector3.Magnitude(rigidbody.velocity);
    // Example: speed 3 becomes 1 and speed 0.4 stays 0.4; for zero velocity, Unity normalises to
    // the zero vector.
    magnitude = Mathf.Clamp (magnitude, 0.0f, kMaxMagnitude);

    PickupManager.sInstance.ReleasePickup(transform.position, direction, magnitude);
  }

  private void OnDeath() {
    StartCoroutine(DelayDrop());
  }
}
