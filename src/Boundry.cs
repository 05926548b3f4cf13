/*
 * Describes the playfield as an axis-aligned rectangle in x and y, spanned by two child transforms
 * named "LowerLeft" and "UpperRight". Callers test a sphere against it in two ways: inner means
 * the whole sphere is strictly inside, and outer means some part of it overlaps. They can also ask
 * which edge a sphere lies past. The z axis is ignored. The static sInstance points to whichever
 * Boundry ran Awake most recently.
 */
using UnityEngine;

public class Boundry : MonoBehaviour {

  public static Boundry sInstance = null;

  public enum Bounds {
    kInner,
    kOuter
  }

    public enum Side
  {
        kNone,
        kLeft,
        kRight,
        kTop,
        kBottom
    }

  private Transform mLowerLeft = null;
  private Transform mUpperRight = null;

  /// <summary>
  /// Read live from the child transform, so moving the marker moves the border.
  /// </summary>
  public Vector3 lowerLeft {
    get { return mLowerLeft.position; }
  }

  public Vector3 upperRight {
    get { return mUpperRight.position; }
  }

  private void Awake() {
    sInstance = this;
    mLowerLeft = transform.FindChild("LowerLeft");
    mUpperRight = transform.FindChild("UpperRight");
  }

  /// <summary>
  /// Inner example, for x from 0 to 10 with r = 1: x = 0.5 fails (0.5 - 1 is not &gt; 0). Outer
  /// example, same values: x = 0.5 passes (0.5 + 1 &gt; 0). Strict comparisons mean touching an
  /// edge counts as outside for both.
  /// </summary>
  public bool Contains(Vector3 inPos, float inRadius, Bounds inBounds) {
    switch (inBounds) {
    case Bounds.kInner: { 
      if ((inPos.x - inRadius) > mLowerLeft.position.x) 
        if ((inPos.x + inRadius) < mUpperRight.position.x) 
          if ((inPos.y - inRadius) > mLowerLeft.position.y) 
            if ((inPos.y + inRadius) < mUpperRight.position.y) {
              return true;
            }
      break;
    }
    case Bounds.kOuter: { 
      if ((inPos.x + inRadius) > mLowerLeft.position.x) 
        if ((inPos.x - inRadius) < mUpperRight.position.x) 
          if ((inPos.y + inRadius) > mLowerLeft.position.y) 
            if ((inPos.y - inRadius) < mUpperRight.position.y) {
              return true;
            }
      break;
    }
    default:
      break;
    }

    return false;
  }

  /// <summary>
  /// Returns kNone when the sphere passes the chosen test. Otherwise it checks left, right, bottom,
  /// then top, and the first match wins, so a sphere past both the left and bottom edges reports
  /// kLeft.
  /// </summary>
  public Side GetSideOut(Vector3 inPos, float inRadius, Bounds inBounds) {
    Side returnValue = Side.kNone;

    if (!Contains(inPos, inRadius, inBounds)) {
      if ((inPos.x - inRadius) < mLowerLeft.position.x){
        returnValue = Side.kLeft;
      }
      else if ((inPos.x + inRadius) > mUpperRight.position.x) {
        returnValue = Side.kRight;
      }
      else if ((inPos.y - inRadius) < mLowerLeft.position.y) {
        returnValue = Side.kBottom;
      }
      else if ((inPos.y + inRadius) > mUpperRight.position.y) {
        returnValue = Side.kTop;
      }
    }

    return returnValue;
  }
}
