/*
 * Inspector data giving an actor's role, its spawn type and its pooled prefab type.
 */
using UnityEngine;

public class ActorInfo : MonoBehaviour {
	public enum Type
	{
		kPlayer,
		kEnemy,
		kWeapon,
		kHeart,
		kPickup,
	}
	
	public Type mType;
	public Spawn.Type mSpawnType;
	public ActorPool.PrefabType mPrefabType;
}
