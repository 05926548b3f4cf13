/*
 * Makes an actor vanish when damaged and come back a short time later at a "disappear" spawn
 * point. On damage, the visible child is hidden, the collider is turned off, physics is frozen and
 * particles play. Reappear then moves the actor to the spawn, restores these settings and launches
 * it along the spawn's up direction. If the game is over by then, it does not come back.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(Velocity))]
[RequireComponent(typeof(Visable))]
[RequireComponent(typeof(Health))]
public class Disappear : MonoBehaviour {

  public GameObject   mParticleEmitter = null;
  public float        mReappearDelay = 0.25f;

  private bool                mIsGameOver = false;
  private SphereCollider      mCol = null;
  private Visable             mVisable = null;
  
  private void Awake() {
    GetComponent<Health>().HandleDamage += OnDamage;

    mCol = transform.FindChild("Col").GetComponent<SphereCollider>();
    mVisable = GetComponent<Visable>();
    // Replaces the prefab reference with this object's own instance, parented here so it follows
    // the actor.
    mParticleEmitter = Instantiate(mParticleEmitter) as GameObject;
    mParticleEmitter.transform.parent = transform;
    mParticleEmitter.transform.position = transform.position;
    // Translate works in the emitter's own local axes, so the offset follows its rotation.
    mParticleEmitter.transform.Translate(0.0f, -0.1f, -0.1f);
  }

  /// <summary>
  /// Subscribing in Start rather than Awake lets other objects' Awake run first.
  /// </summary>
  private void Start() {
    Game.sInstance.HandleGameOver += OnGameOver;
  }

  private void OnGameOver() {
    mIsGameOver = true;
  }

  private void OnDamage() {
    NoSoundManager.sInstance.Play("Disappear");
    mVisable.visableGameObject.SetActive(false);
    mCol.enabled = false;
    // Kinematic stops physics from moving the hidden actor during the delay.
    rigidbody.isKinematic = true;
    mParticleEmitter.particleSystem.Play();

    StartCoroutine(Reappear());
  }

  private IEnumerator Reappear() {
    yield return new WaitForSeconds(mReappearDelay);

    if (!mIsGameOver) {
      // The spawn lookup happens at reappear time, not at damage time.
      Transform spawn = Game.sInstance.GetSpawn(Spawn.Type.kDisappear).transform;
      transform.position = spawn.position;
      mCol.enabled = true;
      mVisable.visableGameObject.SetActive(true);
      rigidbody.isKinematic = false;
      GetComponent<Velocity>().SetVelocity(spawn.up);
      mParticleEmitter.particleSystem.Play();
    }
  }
}
