/*
 * Applies damage when a trigger touches a collider whose parent carries an ActorInfo with one of
 * the listed types.
 */
using UnityEngine;

public class Damage : MonoBehaviour {

  public ActorInfo.Type[] mCanDamage = null;

  private void OnTriggerEnter(Collider inCol) {
    // Only a collider's parent is checked, so colliders with no parent are ignored.
    if (inCol.transform.parent == null) {
      return;
    }
    
    Transform parent = inCol.transform.parent;
    Health health = null;
    ActorInfo info = parent.GetComponent<ActorInfo>();
    
    if (info == null) {
      return;
    }

    // Damage is called once for each matching entry, so a type listed twice deals two hits.
    for (int i = 0; i < mCanDamage.Length; ++i) {
      if (mCanDamage[i] == info.mType) {
        health = parent.GetComponent<Health>();
        health.Damage();
      }
    }
  }
}
