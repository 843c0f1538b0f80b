// Stand-in for the Unity engine: plain physics. Box colliders are axis aligned (rotation is not
// applied); bodies fall, move by their velocity and are pushed out of colliders without a body.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		internal virtual Vector3 Min { get { return transform.position; } }
		internal virtual Vector3 Max { get { return transform.position; } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		Vector3 Half
		{
			get
			{
				Vector3 s = Vector3.Scale(size, transform.lossyScale) * 0.5f;
				return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
			}
		}
		internal override Vector3 Min { get { return transform.TransformPoint(center) - Half; } }
		internal override Vector3 Max { get { return transform.TransformPoint(center) + Half; } }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		internal Vector3 angularVelocity;
		public bool isKinematic;

		/// <summary>Force times dt over a mass of 1.</summary>
		public void AddForce(float x, float y, float z) { velocity += new Vector3(x, y, z) * Time.deltaTime; }
		public void AddTorque(float x, float y, float z) { angularVelocity += new Vector3(x, y, z) * Time.deltaTime; }
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		internal static Vector3 gravity = new Vector3(0, -9.81f, 0);
		const float Touch = 0.01f;
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

		static Collider[] Colliders()
		{
			return Engine.Scene().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>())
				.ToArray();
		}

		/// <summary>The nearest collider the ray meets.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float best = float.MaxValue;
			foreach (Collider c in Colliders())
			{
				Vector3 min = c.Min, max = c.Max;
				// near starts at 0, so a ray whose origin lies inside a box hits it at distance 0;
				// Unity's Raycast does not report a collider that contains the ray's origin.
				float near = 0, far = float.MaxValue;
				for (int i = 0; i < 3 && near <= far; i++)
				{
					if (ray.direction[i] == 0)
					{
						if (ray.origin[i] < min[i] || ray.origin[i] > max[i]) far = -1;
						continue;
					}
					float t1 = (min[i] - ray.origin[i]) / ray.direction[i], t2 = (max[i] - ray.origin[i]) / ray.direction[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && near < best)
				{
					best = near;
					hitInfo = new RaycastHit { collider = c };
				}
			}
			return hitInfo.collider != null;
		}

		/// <summary>One frame: bodies move and are pushed out, then contacts get their messages.</summary>
		internal static void Step(float dt)
		{
			Collider[] colliders = Colliders();
			Collider[] fixedOnes = colliders.Where(c => c.rigidbody == null).ToArray();
			foreach (Rigidbody body in Engine.Scene().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Rigidbody>()).ToArray())
			{
				if (body.isKinematic) continue;
				// Every non-kinematic body falls here; this stub has no useGravity switch, unlike
				// Unity's Rigidbody, where useGravity can turn gravity off.
				body.velocity += gravity * dt;
				body.transform.position += body.velocity * dt;
				if (body.angularVelocity.magnitude > 0)
					body.transform.rotation = Quaternion.AngleAxis(body.angularVelocity.magnitude * dt * 57.29578f, body.angularVelocity) * body.transform.rotation;
				Collider own = body.collider;
				if (own == null) continue;
				foreach (Collider c in fixedOnes) PushOut(body, own, c);
			}
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Length; i++)
				for (int j = i + 1; j < colliders.Length; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject || (a.rigidbody == null && b.rigidbody == null)) continue;
					if (Overlap(a, b, Touch).Min() >= 0) now.Add((a, b));
				}
			foreach ((Collider a, Collider b) in now)
			{
				// Only Enter and Stay are sent; a pair that stops touching just drops out of
				// contacts, whereas Unity sends OnCollisionExit.
				string message = contacts.Contains((a, b)) ? "OnCollisionStay" : "OnCollisionEnter";
				Engine.Send(a.gameObject, message, new Collision { gameObject = b.gameObject });
				Engine.Send(b.gameObject, message, new Collision { gameObject = a.gameObject });
			}
			contacts = now;
		}

		internal static void Reset() { contacts.Clear(); }

		/// <summary>How far the boxes overlap on each axis (with a tolerance added).</summary>
		static float[] Overlap(Collider a, Collider b, float tolerance)
		{
			Vector3 amin = a.Min, amax = a.Max, bmin = b.Min, bmax = b.Max;
			float[] o = new float[3];
			for (int i = 0; i < 3; i++) o[i] = Math.Min(amax[i], bmax[i]) - Math.Max(amin[i], bmin[i]) + tolerance;
			return o;
		}

		/// <summary>Along the axis of least overlap; the body's velocity on that axis stops.</summary>
		static void PushOut(Rigidbody body, Collider own, Collider other)
		{
			float[] o = Overlap(own, other, 0);
			if (o.Min() <= 0) return;
			int axis = Array.IndexOf(o, o.Min());
			float side = (own.Min[axis] + own.Max[axis]) >= (other.Min[axis] + other.Max[axis]) ? 1 : -1;
			Vector3 move = Vector3.zero, v = body.velocity;
			move[axis] = side * o[axis];
			v[axis] = 0;
			// Resting on top of it: Unity's default friction (0.6) slows the sliding.
			if (axis == 1 && side > 0)
			{
				float slow = Math.Max(0, 1 - 0.6f * -gravity.y * Time.deltaTime / Math.Max(new Vector3(v.x, 0, v.z).magnitude, 1e-6f));
				v.x *= slow;
				v.z *= slow;
			}
			body.transform.position += move;
			body.velocity = v;
		}
	}
}
