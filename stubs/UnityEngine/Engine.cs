// Stand-in for the Unity engine (UnityEngine): physics, resources, input, time, logs, saved prefs,
// and plain stand-ins for what draws, plays or talks to a device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { VelocityChange = 2 }

	public enum KeyCode { S = 115 }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;

		public void AddForce(float inX, float inY, float inZ, ForceMode inMode) { velocity += new Vector3(inX, inY, inZ); }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public class PhysicMaterial : Object { }

	public class MeshCollider : Collider
	{
		public Mesh sharedMesh;
		public PhysicMaterial sharedMaterial;

		public PhysicMaterial material { get { return sharedMaterial; } set { sharedMaterial = value; } }
	}

	public class Mesh : Object
	{
		public Vector3[] vertices;
		public int[] triangles;
		public Vector3[] normals;

		public void RecalculateBounds() { }
		public void RecalculateNormals() { }
		public void Optimize() { }
	}

	public static class Resources
	{
		public static Object Load(string inPath)
		{
			GameObject toReturn;
			return StandIn.sPrefabs.TryGetValue(inPath, out toReturn) ? toReturn : null;
		}

		public static Object[] LoadAll(string inPath)
		{
			return StandIn.sPrefabs.Where(p => p.Key.StartsWith(inPath + "/")).Select(p => p.Value).ToArray();
		}

		public static void UnloadUnusedAssets() { }
	}

	public static class Time
	{
		public static float time { get { return (float)StandIn.sTime; } }
		public static float deltaTime { get { return StandIn.kStep; } }
		public static float fixedDeltaTime { get { return StandIn.kStep; } }
	}

	public static class Debug
	{
		public static void Log(object inMessage) { Console.WriteLine(inMessage); }
		public static void LogWarning(object inMessage) { Console.WriteLine("Warning: " + inMessage); }
		public static void LogError(object inMessage) { Console.WriteLine("Error: " + inMessage); }
	}

	public static class Application
	{
		// A 1x1 transparent PNG: the screenshot's blank placeholder.
		private const string kBlankPng = "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR4nGNgAAIAAAUAAXpeqz8AAAAASUVORK5CYII=";

		public static int targetFrameRate;

		// Run on the stand-in, the game is as in the editor.
		public static bool isEditor { get { return true; } }

		public static void LoadLevel(string inName) { StandIn.sPendingLevel = inName; }

		public static void CaptureScreenshot(string inFileName, int inSuperSize)
		{
			File.WriteAllBytes(inFileName, Convert.FromBase64String(kBlankPng));
		}
	}

	public static class Screen
	{
		public static int width { get { return 960; } }
		public static int height { get { return 640; } }
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class LayerMask
	{
		internal static Dictionary<string, int> sLayers = new Dictionary<string, int>();

		/// <summary>
		/// A name not known yet gets the next free user layer, counting from 8.
		/// </summary>
		public static int NameToLayer(string inName)
		{
			int toReturn;
			if (!sLayers.TryGetValue(inName, out toReturn))
			{
				toReturn = sLayers[inName] = 8 + sLayers.Count;
			}
			return toReturn;
		}
	}

	public static class Input
	{
		internal static HashSet<KeyCode> sKeys = new HashSet<KeyCode>();
		internal static bool sIsClicked;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetKeyDown(KeyCode inKey) { return sKeys.Contains(inKey); }
		public static bool GetMouseButtonDown(int inButton) { return inButton == 0 && sIsClicked; }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public float aspect = (float)Screen.width / Screen.height;

		public static Camera main { get { return Object.FindObjectOfType(typeof(Camera)) as Camera; } }

		/// <summary>
		/// For an orthographic camera: the screen's centre is the camera's position, z is the
		/// distance in front of it.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 inPoint)
		{
			Vector3 pos = transform.position;
			return new Vector3(pos.x + (inPoint.x / Screen.width - 0.5f) * 2f * orthographicSize * aspect, pos.y + (inPoint.y / Screen.height - 0.5f) * 2f * orthographicSize, pos.z + inPoint.z);
		}
	}

	public class Animation : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play(string inName) { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class ParticleSystem : Component
	{
		public float startLifetime = 1f;

		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
	}

	/// <summary>
	/// The speaker's stand-in: playing prints one line naming the sound.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public void Play() { Console.WriteLine("Sound: " + name); }
	}

	public static class Gizmos
	{
		public static void DrawWireSphere(Vector3 inCenter, float inRadius) { }
	}

	/// <summary>
	/// Kept in memory; Save writes a plain text file, key and value a line, that the next run reads.
	/// </summary>
	public static class PlayerPrefs
	{
		internal const string kPath = "PlayerPrefs.txt";
		internal static Dictionary<string, int> sValues;

		private static Dictionary<string, int> values
		{
			get
			{
				if (sValues == null)
				{
					sValues = File.Exists(kPath) ? File.ReadAllLines(kPath).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
				}
				return sValues;
			}
		}

		public static int GetInt(string inKey, int inDefault)
		{
			int toReturn;
			return values.TryGetValue(inKey, out toReturn) ? toReturn : inDefault;
		}

		public static int GetInt(string inKey) { return GetInt(inKey, 0); }
		public static void SetInt(string inKey, int inValue) { values[inKey] = inValue; }
		public static void Save() { File.WriteAllLines(kPath, values.Select(p => p.Key + "\t" + p.Value)); }
	}

	/// <summary>
	/// The Game Center stand-in: no player is signed in, so every report answers false.
	/// </summary>
	public static class Social
	{
		public static void ReportScore(long inScore, string inBoard, Action<bool> inCallback) { inCallback(false); }
	}
}
