/*
 * Plays a pooled particle effect and a sound where the object is, both when its Pickup times out
 * and when its Health reports death.
 */
using UnityEngine;

public class Explode : MonoBehaviour {

  public string mParticleName = string.Empty;

  private NoGameObjectPool mPool = null;

  private void Awake() {
    mPool = NoGameObjectPool.Find(mParticleName);
    // Both a Pickup and a Health component are needed here, since neither lookup is null-checked.
    GetComponent<Pickup>().HandleTimeout += TriggerExplosion;
    GetComponent<Health>().HandleDeath += TriggerExplosion;
  }

  private void TriggerExplosion() {
    GameObject go = mPool.GetGameObject();

    // If the pool returns null, no effect and no sound play.
    if (go == null) {
      return;
    }

    go.transform.position = transform.position;
    go.SetActive(true);
    go.particleSystem.Play();
    NoSoundManager.sInstance.Play("Disappear");
  }
}
