using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Game : MonoBehaviour
{
	public static Game sInstance;
	public delegate void OnVoid();
	public event OnVoid HandleGameOver;
	public float mTime = 60f;
	public int mMultiplier = 1;
	public ActorPool[] mPools;
	public GameObject mResults;
	
	private bool mIsGameOver = false;
	private bool mIsGameOverOnTimeout = false;
	private float mStartTime;
	
	public int multiplier
	{
		get
		{
			return mMultiplier;
		}
	}
	
	public bool isGameOverOnTimeout
	{
		get
		{
			return mIsGameOverOnTimeout;
		}
	}
	
	private void Awake()
	{
		sInstance = this;
		Results.Reset();
	}
	
	private void Start()
	{
		mStartTime = Time.time;
		
		Object[] infos = FindObjectsOfType(typeof(ActorInfo));
		for (int i = 0; i < infos.Length; i++)
		{
			ActorInfo info = infos[i] as ActorInfo;
			if (info.mType == ActorInfo.Type.kHeart)
			{
				info.GetComponent<Health>().HandleDeath += OnHeartDeath;
			}
		}
		
		for (int i = 0; i < mPools.Length; i++)
		{
			SpawnActor(mPools[i]);
		}
		
		StartCoroutine(Timeout());
	}
	
	private IEnumerator Timeout()
	{
		yield return new WaitForSeconds(mTime);
		GameOver(true);
	}
	
	private void OnHeartDeath()
	{
		GameOver(false);
	}
	
	/// <summary>
	/// Only the first call ends the round.
	/// </summary>
	private void GameOver(bool inIsTimeout)
	{
		if (mIsGameOver)
		{
			return;
		}
		
		mIsGameOver = true;
		mIsGameOverOnTimeout = inIsTimeout;
		Results.sTime = Time.time - mStartTime;
		
		if (HandleGameOver != null)
		{
			HandleGameOver();
		}
		
		mResults.SetActive(true);
	}
	
	/// <summary>
	/// An actor has left; while the round is on, one from a random pool takes its place.
	/// </summary>
	public void FireActorDeactivate()
	{
		if (!mIsGameOver)
		{
			SpawnActor(mPools[Random.Range(0, mPools.Length)]);
		}
	}
	
	private void SpawnActor(ActorPool inPool)
	{
		GameObject go = inPool.GetActor();
		
		if (go == null)
		{
			return;
		}
		
		Transform spawn = GetSpawn(go.GetComponent<ActorInfo>().mSpawnType).transform;
		go.transform.position = spawn.position;
		go.SetActive(true);
		go.GetComponent<Velocity>().SetVelocity(spawn.up);
	}
	
	/// <summary>
	/// A random Spawn of that type among the scene's active ones.
	/// </summary>
	public Spawn GetSpawn(Spawn.Type inType)
	{
		List<Spawn> spawns = new List<Spawn>();
		Object[] objects = FindObjectsOfType(typeof(Spawn));
		
		for (int i = 0; i < objects.Length; i++)
		{
			Spawn spawn = objects[i] as Spawn;
			if (spawn.mType == inType)
			{
				spawns.Add(spawn);
			}
		}
		
		return spawns[Random.Range(0, spawns.Count)];
	}
}
