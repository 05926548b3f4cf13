/*
 * Freezes the rigidbody when the game ends.
 */
using UnityEngine;

public class Freeze : MonoBehaviour {

  private void Start() {
    Game.sInstance.HandleGameOver += OnGameOver;
  }

  private void OnGameOver() {
    // Kinematic bodies are no longer moved by forces or gravity.
    rigidbody.isKinematic = true;
  }
}
