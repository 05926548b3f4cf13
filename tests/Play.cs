using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh stand-in with the start's prefabs and levels, printing into mOut.
/// </summary>
public class Play
{
	protected StringWriter mOut = new StringWriter();

	public Play()
	{
		StandIn.Reset();
		Console.SetOut(mOut);
		Levels.Register();
	}

	/// <summary>
	/// Main loaded and started, with Game's first two ninjas started too.
	/// </summary>
	protected static void Main()
	{
		Application.LoadLevel("Main");
		StandIn.Run(0.06f);
	}

	protected static T Find<T>(string inName) where T : Component
	{
		return UnityEngine.Object.FindObjectsOfType(typeof(T)).Cast<T>().First(c => c.name == inName);
	}

	/// <summary>
	/// A ninja of the start's pools, held still at a point.
	/// </summary>
	protected static GameObject Ninja(string inName, float inX, float inY)
	{
		GameObject toReturn = Find<Health>(inName + "(Clone)").gameObject;
		toReturn.transform.position = new Vector3(inX, inY, 0f);
		toReturn.rigidbody.velocity = Vector3.zero;
		return toReturn;
	}

	protected static void Strike(float inX, float inY)
	{
		Program.Tap(inX, inY);
		StandIn.Step();
		StandIn.Step();
	}

	protected static void HeartDies()
	{
		for (int i = 0; i < 5; i++)
		{
			Find<Health>("Heart").Damage();
		}
	}

	protected static int Enemies()
	{
		return UnityEngine.Object.FindObjectsOfType(typeof(ActorInfo)).Count(a => ((ActorInfo)a).mType == ActorInfo.Type.kEnemy);
	}

	protected static GameObject Child(Component inParent, string inPath)
	{
		return inParent.transform.FindChild(inPath).gameObject;
	}
}
