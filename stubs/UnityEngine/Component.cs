// Stand-in for the Unity engine: Component, Behaviour and MonoBehaviour. The engine loop sends
// Awake, Start, Update, OnCollisionEnter and OnCollisionStay to scripts by name.
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		[NonSerialized] internal bool awoken;

		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public Animation animation { get { return gameObject.animation; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		internal Collider collider { get { return gameObject.collider; } }
		public ParticleSystem particleSystem { get { return gameObject.particleSystem; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }

		/// <summary>The engine's own components act here when their object first wakes.</summary>
		internal virtual void OnAwake() { }

		/// <summary>Called on a clone after its fields were copied, to give it its own state.</summary>
		internal virtual void OnCloned() { }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		[NonSerialized] internal bool started;
		[NonSerialized] internal bool editStarted;
	}

	public class MonoBehaviour : Behaviour
	{
	}
}
