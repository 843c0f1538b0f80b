// Stand-in for the Unity engine: the engine's own loop, which the host drives. It keeps the scene's
// objects, loads levels through builders the host registers, runs play and editor frames, and
// takes the host's input and screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		internal static string pendingLevel;
		static readonly List<Object> doomed = new List<Object>();
		static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static bool building;

		/// <summary>Where the engine prints its [audio], [level], [url] and [error] lines.</summary>
		internal static TextWriter Out = Console.Out;

		/// <summary>A new run: no objects, levels or input, only the keys in PlayerPrefs' file; time back at zero.</summary>
		public static void Reset(TextWriter output)
		{
			Out = output;
			objects.Clear();
			levels.Clear();
			doomed.Clear();
			kept.Clear();
			pendingLevel = null;
			PlayerPrefs.Load();
			Input.keys.Clear();
			Input.lastKeys.Clear();
			Input.keysUp.Clear();
			Input.held = Input.wasHeld = false;
			Physics.Reset();
			Time.timeScale = 1;
			Time.frameCount = 0;
			Time.realtimeSinceStartup = 0;
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		}

		public static void RegisterLevel(string name, Action builder) { levels[name] = builder; }

		/// <summary>Every object of the scene, active or not, in the order made (prefabs left out).</summary>
		public static GameObject[] Scene() { return objects.Where(g => !g.prefab && !g.destroyed).ToArray(); }

		/// <summary>Takes the object and its children out of the scene: it is only cloned.</summary>
		public static void MakePrefab(GameObject go)
		{
			foreach (Transform t in go.transform.Tree()) t.gameObject.prefab = true;
		}

		public static void SetMouse(Vector3 position, bool held)
		{
			Input.mouse = position;
			Input.held = held;
		}

		public static void SetKey(KeyCode key, bool held)
		{
			if (held) Input.keys.Add(key);
			else Input.keys.Remove(key);
		}

		internal static void Register(GameObject go) { objects.Add(go); }

		/// <summary>Awake for every component on an active object that has not had it.</summary>
		internal static void Wake()
		{
			if (building) return;
			foreach (GameObject go in Scene())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray())
				{
					if (c.awoken) continue;
					c.awoken = true;
					c.OnAwake();
					Call(c, "Awake");
				}
			}
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			return Scene().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>())
				.Where(b => b.enabled).ToArray();
		}

		/// <summary>One frame of step seconds of host time.</summary>
		public static void Frame(float step)
		{
			Time.frameCount++;
			Time.realtimeSinceStartup += step;
			Time.deltaTime = step * Time.timeScale;
			Input.BeginFrame();
			Wake();
			foreach (MonoBehaviour b in Behaviours())
				if (!b.started && !b.destroyed && b.gameObject.activeInHierarchy)
				{
					b.started = true;
					Call(b, "Start");
				}
			Physics.Step(Time.deltaTime);
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && !b.destroyed && b.enabled && b.gameObject.activeInHierarchy) Call(b, "Update");
			foreach (GameObject go in Scene().Where(g => g.activeInHierarchy))
				foreach (Component c in go.components)
				{
					if (c is Animation) ((Animation)c).Advance(Time.deltaTime);
					if (c is ParticleSystem) ((ParticleSystem)c).Advance(Time.deltaTime);
				}
			Input.EndFrame();
			EndOfFrame();
		}

		/// <summary>One editor frame: only [ExecuteInEditMode] scripts get Start (once) and Update.</summary>
		public static void EditFrame()
		{
			Application.isPlaying = false;
			try
			{
				MonoBehaviour[] editable = Behaviours().Where(b => b.GetType().IsDefined(typeof(ExecuteInEditMode), true)).ToArray();
				foreach (MonoBehaviour b in editable)
					if (!b.editStarted)
					{
						b.editStarted = true;
						Call(b, "Start");
					}
				foreach (MonoBehaviour b in editable) Call(b, "Update");
			}
			finally
			{
				Application.isPlaying = true;
			}
			EndOfFrame();
		}

		/// <summary>Loads a level now, as at the end of a frame.</summary>
		public static void LoadLevel(string name)
		{
			pendingLevel = name;
			EndOfFrame();
		}

		static void EndOfFrame()
		{
			foreach (Object o in doomed.ToArray()) DestroyNow(o);
			doomed.Clear();
			if (pendingLevel == null) return;
			string name = pendingLevel;
			pendingLevel = null;
			foreach (GameObject go in Scene().Where(g => g.transform.parent == null && !kept.Contains(g))) DestroyNow(go);
			building = true;
			try { levels[name](); }
			finally { building = false; }
			Out.WriteLine("[level] " + name);
			Wake();
		}

		internal static void Destroy(Object o)
		{
			if (o) doomed.Add(o);
		}

		static void DestroyNow(Object o)
		{
			GameObject go = o as GameObject;
			if (ReferenceEquals(go, null))
			{
				Component c = (Component)o;
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			foreach (Transform t in go.transform.Tree())
			{
				t.gameObject.destroyed = true;
				foreach (Component c in t.gameObject.components) c.destroyed = true;
			}
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			objects.RemoveAll(g => g.destroyed);
		}

		internal static void Keep(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			while (go.transform.parent != null) go = go.transform.parent.gameObject;
			kept.Add(go);
		}

		/// <summary>Sends a message to every script of the object, public or private, by name.</summary>
		internal static void Send(GameObject go, string message, object arg)
		{
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
				if (b.enabled && !b.destroyed) Call(b, message, arg);
		}

		static void Call(Component c, string message, params object[] args)
		{
			Type type = c.GetType();
			MethodInfo m;
			if (!methods.TryGetValue((type, message), out m))
			{
				for (Type t = type; m == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == message && x.GetParameters().Length == args.Length);
				methods[(type, message)] = m;
			}
			if (m == null) return;
			try { m.Invoke(c, args); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}

		/// <summary>Clones the original's whole object tree; references into the tree point at the clones.</summary>
		internal static Object Clone(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject root = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			bool wasBuilding = building;
			building = true;
			GameObject copy = CloneTree(root, null, map);
			building = wasBuilding;
			copy.name = root.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				Component from = pair.Key as Component;
				if (from == null || from is Transform) continue;
				for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (f.IsDefined(typeof(NonSerializedAttribute))) continue;
						object v = f.GetValue(from);
						Object mapped;
						if (v is Object && map.TryGetValue((Object)v, out mapped)) v = mapped;
						f.SetValue(pair.Value, v);
					}
				((Component)pair.Value).OnCloned();
			}
			Wake();
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name) { tag = source.tag, self = source.self };
			map[source] = go;
			map[source.transform] = go.transform;
			if (parent != null) go.transform.parent = parent;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components.Where(c => !(c is Transform)))
			{
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				go.Attach(copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.children) CloneTree(child.gameObject, go.transform, map);
			return go;
		}
	}
}
