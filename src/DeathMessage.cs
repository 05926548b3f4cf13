/*
 * On death, shows a HUD message made of the configured text plus any points and coins from a Value
 * component.
 */
using UnityEngine;

[RequireComponent(typeof(Health))]
public class DeathMessage : MonoBehaviour {

  public string mMessage = string.Empty;

  private void Awake() {
    GetComponent<Health>().HandleDeath += OnDeath;
  }

  private void OnDeath() {
    string message;

    Value v = GetComponent<Value>();

    if (v == null) {
      message = mMessage;
    }

    else if (v.mPoints != 0 && v.mCoins != 0) {
      // Points are scaled by the game multiplier but coins are not: with 10 points, multiplier 2
      // and 3 coins, the suffix is " +20 Points +3 Coins".
      message = mMessage + " +" + (v.mPoints * Game.sInstance.multiplier).ToString() + " Points " + "+" + v.mCoins.ToString() + " Coins";
    }

    else if (v.mPoints != 0 && v.mCoins == 0) {
      message = mMessage + " +" + (v.mPoints * Game.sInstance.multiplier).ToString() + " Points";
    }

    else if (v.mPoints == 0 && v.mCoins != 0) {
      message = mMessage + " +" + v.mCoins.ToString() + " Coins";
    }

    else {
      message = mMessage;
    }

    Hud.sInstance.SetMessage(message, false);
  }  
}
