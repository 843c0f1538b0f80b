// Stand-in for the Unity engine: GameObject, a named, tagged node holding components.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		/// <summary>
		/// This stub accepts any string as a tag, unlike Unity, which throws when a tag not defined
		/// in the project is assigned.
		/// </summary>
		public string tag = "Untagged";
		internal bool self = true;
		internal bool prefab;
		internal readonly List<Component> components = new List<Component>();
		readonly Transform mTransform;

		public GameObject(string name)
		{
			this.name = name;
			mTransform = new Transform();
			Attach(mTransform);
			Engine.Register(this);
		}

		public Transform transform { get { return mTransform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy
		{
			get { return self && !destroyed && !prefab && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>Reads active-in-hierarchy; setting it is SetActive.</summary>
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		public void SetActive(bool value)
		{
			self = value;
			Engine.Wake();
		}

		public void SetActiveRecursively(bool value)
		{
			foreach (Transform t in transform.Tree()) t.gameObject.self = value;
			Engine.Wake();
		}

		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		internal Collider collider { get { return GetComponent<Collider>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		public T GetComponent<T>() where T : Component { return GetComponent(typeof(T)) as T; }

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(c => type.IsInstanceOfType(c));
		}

		public Component[] GetComponents(Type type)
		{
			return components.Where(c => type.IsInstanceOfType(c)).ToArray();
		}

		/// <summary>By type name, the component's own or one of its base types'.</summary>
		public Component GetComponent(string type)
		{
			foreach (Component c in components)
				for (Type t = c.GetType(); t != null; t = t.BaseType)
					if (t.Name == type) return c;
			return null;
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return GetComponentsInChildren<T>().FirstOrDefault();
		}

		/// <summary>Active objects only, this one first.</summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return transform.Tree().Where(t => t.gameObject.activeInHierarchy)
				.SelectMany(t => t.gameObject.components.OfType<T>()).ToArray();
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		/// <summary>By type name, from the engine or the game's scripts.</summary>
		public Component AddComponent(string className)
		{
			Type type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
				.First(t => t.Name == className && typeof(Component).IsAssignableFrom(t));
			return AddComponent(type);
		}

		/// <summary>Adds what RequireComponent names first; an object keeps the one renderer it has.</summary>
		internal Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes<RequireComponent>(true))
				if (GetComponent(r.type) == null) AddComponent(r.type);
			if (typeof(Renderer).IsAssignableFrom(type) && renderer != null) return renderer;
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			Engine.Wake();
			return c;
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		/// <summary>Active objects only.</summary>
		public static GameObject Find(string name)
		{
			return Engine.Scene().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.Scene().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}
	}
}
