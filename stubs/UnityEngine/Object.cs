// Stand-in for the Unity engine: UnityEngine.Object, the base of every engine object, with
// Unity's rule that a destroyed object compares equal to null and tests false.
namespace UnityEngine
{
	public class Object
	{
		string mName;
		internal bool destroyed;

		public virtual string name { get { return mName; } set { mName = value; } }

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			bool aLive = a, bLive = b;
			if (!aLive || !bLive) return aLive == bLive;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override string ToString() { return name; }

		/// <summary>Clones the whole object tree of original; a component gives the clone's component.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Clone(original, position, rotation);
		}

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj) { Engine.Destroy(obj); }

		/// <summary>Keeps the root of the target's object through level loads.</summary>
		public static void DontDestroyOnLoad(Object target) { Engine.Keep(target); }
	}
}
