// Stand-in for the Unity engine: Time, Input, Screen, Application, PlayerPrefs, Resources and Debug.
// The host sets input and screen through Engine; nothing here is drawn or read from a device.
// PlayerPrefs are kept in a plain file when the program gives one.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>The host's frame step times timeScale.</summary>
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
		/// <summary>The host's unscaled clock.</summary>
		public static float realtimeSinceStartup { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public static class Input
	{
		internal static Vector3 mouse;
		internal static bool held, wasHeld;
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), lastKeys = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get { return mouse; } }
		public static bool multiTouchEnabled { get; set; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && held && !wasHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !held && wasHeld; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }

		internal static void BeginFrame()
		{
			keysUp.Clear();
			foreach (KeyCode k in lastKeys) if (!keys.Contains(k)) keysUp.Add(k);
		}

		internal static void EndFrame()
		{
			wasHeld = held;
			lastKeys.Clear();
			lastKeys.UnionWith(keys);
		}
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 960;
		public static int height { get; internal set; } = 640;
	}

	public static class Application
	{
		public static bool isPlaying { get; internal set; } = true;
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static bool CanStreamedLevelBeLoaded(string name) { return Engine.levels.ContainsKey(name); }
		public static void OpenURL(string url) { Engine.Out.WriteLine("[url] " + url); }
	}

	/// <summary>Keeps its keys in memory for the run.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0)
		{
			int v;
			return ints.TryGetValue(key, out v) ? v : defaultValue;
		}
		public static void SetInt(string key, int value) { ints[key] = value; }

		/// <summary>The file the keys are kept in, given by the program; null keeps them in memory only.</summary>
		public static string FilePath { get; set; }

		/// <summary>Writes the keys to the file, one "key value" a line.</summary>
		public static void Save()
		{
			if (FilePath != null) File.WriteAllLines(FilePath, ints.Select(p => p.Key + " " + p.Value));
		}

		/// <summary>Engine.Reset: the keys in the file, or none.</summary>
		internal static void Load()
		{
			ints.Clear();
			if (FilePath == null || !File.Exists(FilePath)) return;
			foreach (string line in File.ReadAllLines(FilePath))
			{
				int space = line.LastIndexOf(' ');
				ints[line.Substring(0, space)] = int.Parse(line.Substring(space + 1));
			}
		}
	}

	public static class Resources
	{
		public static void UnloadUnusedAssets() { }
	}

	public static class Debug
	{
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Cancelled }
	public enum KeyCode { UpArrow, LeftArrow, RightArrow }
	public enum Space { World, Self }
	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public class ExecuteInEditMode : System.Attribute { }
	public class NotRenamed : System.Attribute { }

	[System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : System.Attribute
	{
		public System.Type type;
		public RequireComponent(System.Type type) { this.type = type; }
	}
}
