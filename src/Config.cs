/*
 * Holds shared settings: a singleton set in Awake, a static coin-doubler flag, a direction enum, a
 * fixed table of integer times, and debug colours.
 */
using UnityEngine;

public class Config : MonoBehaviour {

  public static Config sInstance = null;
  public static bool sIsCoinDoubler = false;

  public enum Dir {
    kLeft,
    kRight
  }

  /// <summary>
  /// Nine entries; the last is -1.
  /// </summary>
  public static readonly int[] kBeltTime = 
  {
    15,
    20,
    25,
    30,
    35,
    45,
    60,
    120,
    -1
  };
  
  public Color[] mDebugColors = null;

  private void Awake() {
    sInstance = this;
  }
}
