/*
 * When this actor is enabled, its child "Col" collider moves to the "EnemyOff" layer for enemies
 * or to "WeaponOff" for weapons. The type is read from ActorInfo on this object in Awake.
 */
using UnityEngine;

public class Activate : MonoBehaviour
{
	private ActorInfo.Type mType;
	private SphereCollider mCol;
	private Transform mTransform;
	
	private void Awake()
	{
		mCol = transform.FindChild("Col").GetComponent<SphereCollider>();
		mType = mCol.transform.parent.GetComponent<ActorInfo>().mType;
		mTransform = transform;
	}
	
	private void OnEnable()
	{
		// Players, hearts and pickups keep whatever layer their collider already has.
		switch (mType)
		{
		case ActorInfo.Type.kPlayer:
			break;
			
		case ActorInfo.Type.kEnemy:
			mCol.gameObject.layer = LayerMask.NameToLayer("EnemyOff");
			break;
			
		case ActorInfo.Type.kWeapon:
			mCol.gameObject.layer = LayerMask.NameToLayer("WeaponOff");
			break;
			
		case ActorInfo.Type.kHeart:
			break;
		}
	}
}
