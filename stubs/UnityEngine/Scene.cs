// Stand-in for the Unity engine (UnityEngine): transforms, and StandIn, the host's side that Unity
// keeps to itself: frames, physics steps, prefabs, levels and input.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum Space { World, Self }

	public sealed class Transform : Component
	{
		internal Transform mParent;
		internal List<Transform> mChildren = new List<Transform>();
		internal Vector3 mLocalPosition;
		internal Quaternion mLocalRotation = Quaternion.identity;

		public Vector3 position
		{
			get { return mParent == null ? mLocalPosition : mParent.position + mParent.rotation * mLocalPosition; }
			set { mLocalPosition = mParent == null ? value : mParent.rotation.inverse * (value - mParent.position); }
		}

		public Quaternion rotation
		{
			get { return mParent == null ? mLocalRotation : mParent.rotation * mLocalRotation; }
			set { mLocalRotation = mParent == null ? value : mParent.rotation.inverse * value; }
		}

		public Vector3 up
		{
			get { return rotation * Vector3.up; }
			set { rotation = Quaternion.FromToRotation(Vector3.up, value); }
		}

		/// <summary>
		/// Keeps the world pose; moving under an inactive parent disables, as in Unity.
		/// </summary>
		public Transform parent
		{
			get { return mParent; }
			set
			{
				Vector3 pos = position;
				Quaternion rot = rotation;
				bool wasActive = gameObject.activeInHierarchy;
				if (mParent != null) { mParent.mChildren.Remove(this); }
				mParent = value;
				if (value != null) { value.mChildren.Add(this); }
				position = pos;
				rotation = rot;
				if (wasActive && !gameObject.activeInHierarchy) { StandIn.Sleep(gameObject); } else if (!wasActive) { StandIn.Wake(gameObject); }
			}
		}

		public int childCount { get { return mChildren.Count; } }

		public Transform GetChild(int inIndex) { return mChildren[inIndex]; }

		public Transform FindChild(string inPath)
		{
			Transform toReturn = this;
			foreach (string part in inPath.Split('/'))
			{
				toReturn = (object)toReturn == null ? null : toReturn.mChildren.FirstOrDefault(c => c.name == part);
			}
			return toReturn;
		}

		public void Translate(float inX, float inY, float inZ) { position += rotation * new Vector3(inX, inY, inZ); }

		public void Rotate(float inX, float inY, float inZ, Space inSpace)
		{
			Quaternion q = Quaternion.Euler(inX, inY, inZ);
			if (inSpace == Space.Self) { mLocalRotation = mLocalRotation * q; } else { rotation = q * rotation; }
		}
	}

	/// <summary>
	/// What the host does and Unity has no call for: build and load levels, register prefabs, run
	/// frames of 0.02 s (one physics step each), press keys and click, reset between tests.
	/// </summary>
	public static class StandIn
	{
		internal const float kStep = 0.02f;
		internal static List<GameObject> sObjects = new List<GameObject>();
		internal static List<Coroutine> sRoutines = new List<Coroutine>();
		internal static Dictionary<string, GameObject> sPrefabs = new Dictionary<string, GameObject>();
		internal static bool sIsBuilding;
		internal static double sTime;
		internal static int sFrame;
		internal static string sPendingLevel;
		private static bool sIsLevelLoaded;
		private static List<KeyValuePair<string, Action>> sLevels = new List<KeyValuePair<string, Action>>();
		private static HashSet<Tuple<Collider, Collider>> sOverlaps = new HashSet<Tuple<Collider, Collider>>();

		public static void Reset()
		{
			foreach (GameObject go in sObjects.ToArray()) { Forget(go); }
			sRoutines.Clear();
			sPrefabs.Clear();
			sLevels.Clear();
			sOverlaps.Clear();
			sTime = 0;
			sFrame = 0;
			sPendingLevel = null;
			sIsLevelLoaded = false;
			Input.sKeys.Clear();
			Input.sIsClicked = false;
			PlayerPrefs.sValues = new Dictionary<string, int>();
			LayerMask.sLayers.Clear();
			Random.sRandom = new System.Random(1);
		}

		/// <summary>
		/// Runs inBuild with the scene's messages held back, then wakes what it made, as a level load
		/// does: every Awake sees all the objects.
		/// </summary>
		public static void Build(Action inBuild)
		{
			sIsBuilding = true;
			try { inBuild(); } finally { sIsBuilding = false; }
			foreach (GameObject go in sObjects.Where(g => g.transform.mParent == null).ToArray()) { Wake(go); }
		}

		/// <summary>
		/// Makes the hierarchy an asset under inPath: out of the scene, for Resources.Load.
		/// </summary>
		public static void Prefab(string inPath, GameObject inPrefab)
		{
			foreach (GameObject go in Hierarchy(inPrefab))
			{
				go.mIsAsset = true;
				sObjects.Remove(go);
			}
			sPrefabs[inPath] = inPrefab;
		}

		public static void Level(string inName, Action inBuild) { sLevels.Add(new KeyValuePair<string, Action>(inName, inBuild)); }

		public static void Press(KeyCode inKey) { Input.sKeys.Add(inKey); }

		/// <summary>
		/// Clicks the screen point in the next frame, which also sends OnMouseDown to the collider
		/// under it.
		/// </summary>
		public static void Click(Vector3 inScreenPoint)
		{
			Input.mousePosition = inScreenPoint;
			Input.sIsClicked = true;
		}

		public static void Run(float inSeconds)
		{
			for (int i = (int)Math.Round(inSeconds / kStep); i > 0; i--) { Step(); }
		}

		/// <summary>
		/// One frame in Unity's order: physics step, triggers and WaitForFixedUpdate, the click,
		/// Start, Update, other coroutines, then a pending level load.
		/// </summary>
		public static void Step()
		{
			sFrame++;
			sTime = sFrame * (double)kStep;
			foreach (Rigidbody body in Live<Rigidbody>().Where(b => !b.isKinematic))
			{
				body.transform.position += body.velocity * kStep;
			}
			Triggers();
			Resume(r => r.mWait is WaitForFixedUpdate);
			Camera camera = Camera.main;
			if (Input.sIsClicked && camera != null)
			{
				Vector3 point = camera.ScreenToWorldPoint(Input.mousePosition);
				SphereCollider hit = Live<SphereCollider>().Where(c => c.enabled && Vector3.Magnitude(new Vector3(c.transform.position.x - point.x, c.transform.position.y - point.y, 0f)) < c.radius).OrderBy(c => c.transform.position.z).FirstOrDefault();
				if (hit != null) { Send(hit.gameObject, "OnMouseDown"); }
			}
			foreach (MonoBehaviour script in Live<MonoBehaviour>().Where(s => s.mIsOn && !s.mIsStarted).ToArray())
			{
				script.mIsStarted = true;
				script.Send("Start");
			}
			foreach (MonoBehaviour script in Live<MonoBehaviour>().ToArray())
			{
				if (script.mIsOn && script.gameObject.activeInHierarchy) { script.Send("Update"); }
			}
			Resume(r => r.mWait == null || r.mWait is WaitForSeconds && sTime + 1e-4 >= r.mResumeTime);
			Input.sKeys.Clear();
			Input.sIsClicked = false;
			if (sPendingLevel != null) { LoadLevel(); }
		}

		private static void LoadLevel()
		{
			int index = sLevels.FindIndex(l => l.Key == sPendingLevel);
			sPendingLevel = null;
			foreach (GameObject go in sObjects.Where(g => g.transform.mParent == null && !g.mIsKept).ToArray()) { Object.DestroyImmediate(go); }
			Debug.Log("Level: " + sLevels[index].Key);
			Build(sLevels[index].Value);
			// The first level of a run is Unity's start-up scene, which sends no OnLevelWasLoaded.
			if (sIsLevelLoaded)
			{
				foreach (GameObject go in sObjects.Where(g => g.mIsKept).SelectMany(Hierarchy).ToArray()) { Send(go, "OnLevelWasLoaded", index); }
			}
			sIsLevelLoaded = true;
		}

		// Active, enabled spheres that start to overlap: each gets OnTriggerEnter(other), on its own
		// object and on that of the nearest Rigidbody above it.
		private static void Triggers()
		{
			SphereCollider[] colliders = Live<SphereCollider>().Where(c => c.enabled).ToArray();
			HashSet<Tuple<Collider, Collider>> overlaps = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < colliders.Length; i++)
			{
				for (int j = i + 1; j < colliders.Length; j++)
				{
					if (Vector3.Distance(colliders[i].transform.position, colliders[j].transform.position) < colliders[i].radius + colliders[j].radius)
					{
						overlaps.Add(Tuple.Create<Collider, Collider>(colliders[i], colliders[j]));
					}
				}
			}
			Tuple<Collider, Collider>[] entered = overlaps.Where(p => !sOverlaps.Contains(p)).ToArray();
			sOverlaps = overlaps;
			foreach (Tuple<Collider, Collider> pair in entered)
			{
				Touch(pair.Item1, pair.Item2);
				Touch(pair.Item2, pair.Item1);
			}
		}

		private static void Touch(Collider inCollider, Collider inOther)
		{
			if (!inCollider.enabled || !inOther.enabled || !inCollider.gameObject.activeInHierarchy || !inOther.gameObject.activeInHierarchy)
			{
				return;
			}
			Send(inCollider.gameObject, "OnTriggerEnter", inOther);
			Transform body = inCollider.transform;
			while (body != null && body.GetComponent<Rigidbody>() == null) { body = body.parent; }
			if (body != null && body != inCollider.transform) { Send(body.gameObject, "OnTriggerEnter", inOther); }
		}

		private static void Resume(Func<Coroutine, bool> inIsDue)
		{
			foreach (Coroutine routine in sRoutines.Where(r => r.mFrame < sFrame && inIsDue(r)).ToArray())
			{
				if (sRoutines.Contains(routine)) { routine.Resume(); }
			}
		}

		private static void Send(GameObject inObject, string inMessage, params object[] inArgs)
		{
			foreach (MonoBehaviour script in inObject.mComponents.OfType<MonoBehaviour>().ToArray()) { script.Send(inMessage, inArgs); }
		}

		private static IEnumerable<T> Live<T>() where T : Component
		{
			return Object.FindObjectsOfType(typeof(T)).Cast<T>();
		}

		internal static IEnumerable<GameObject> Hierarchy(GameObject inRoot)
		{
			return new[] { inRoot }.Concat(inRoot.transform.mChildren.SelectMany(c => Hierarchy(c.gameObject)));
		}

		/// <summary>
		/// Awake and OnEnable for the scripts of an object that has become active, then its children.
		/// </summary>
		internal static void Wake(GameObject inObject)
		{
			if (sIsBuilding || !inObject.activeInHierarchy)
			{
				return;
			}
			foreach (MonoBehaviour script in inObject.mComponents.OfType<MonoBehaviour>().ToArray())
			{
				if (inObject.activeInHierarchy) { script.Wake(); }
			}
			foreach (Transform child in inObject.transform.mChildren.ToArray()) { Wake(child.gameObject); }
		}

		/// <summary>
		/// OnDisable for an object gone inactive, and its coroutines stop, children included.
		/// </summary>
		internal static void Sleep(GameObject inObject)
		{
			foreach (MonoBehaviour script in Hierarchy(inObject).SelectMany(g => g.mComponents.OfType<MonoBehaviour>()).ToArray())
			{
				sRoutines.RemoveAll(r => r.mOwner == script);
				script.Disable();
			}
		}

		internal static void Forget(GameObject inObject)
		{
			foreach (GameObject go in Hierarchy(inObject).ToArray())
			{
				sObjects.Remove(go);
				sRoutines.RemoveAll(r => r.mOwner.gameObject == go);
				go.mIsDestroyed = true;
				go.mComponents.ForEach(c => c.mIsDestroyed = true);
			}
		}
	}
}
