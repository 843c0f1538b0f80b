// Stand-in for the Unity engine: Camera, renderers, materials, textures and meshes. Nothing is
// drawn; they hold their values so the scripts and the host can read them.
using System;
using System.Linq;

namespace UnityEngine
{
	/// <summary>A placeholder texture: a name and a size.</summary>
	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; name = ""; }
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		public Vector2 mainTextureScale = new Vector2(1, 1);

		public Material(Texture mainTexture) { this.mainTexture = mainTexture; name = "Material"; }

		public Material(Material source)
		{
			name = source.name;
			mainTexture = source.mainTexture;
			mainTextureOffset = source.mainTextureOffset;
			mainTextureScale = source.mainTextureScale;
		}

		public void SetTexture(string propertyName, Texture texture)
		{
			if (propertyName == "_MainTex") mainTexture = texture;
		}

		public override string ToString()
		{
			return name + " texture " + (mainTexture == null ? "none" : mainTexture.name) + " offset " + mainTextureOffset + " scale " + mainTextureScale;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
		[NonSerialized] bool ownMaterial;

		/// <summary>Gives this renderer its own copy of sharedMaterial on first use.</summary>
		public Material material
		{
			get
			{
				if (!ownMaterial && sharedMaterial != null)
				{
					sharedMaterial = new Material(sharedMaterial);
					ownMaterial = true;
				}
				return sharedMaterial;
			}
			set { sharedMaterial = value; ownMaterial = true; }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
	}

	public struct CombineInstance
	{
		public Mesh mesh;
		public Matrix4x4 transform;
	}

	/// <summary>Its arrays are copied on get and on set.</summary>
	public class Mesh : Object
	{
		Vector3[] mVertices = new Vector3[0], mNormals = new Vector3[0];
		Vector2[] mUv = new Vector2[0];
		int[] mTriangles = new int[0];

		public Mesh() { name = ""; }

		public Vector3[] vertices { get { return (Vector3[])mVertices.Clone(); } set { mVertices = (Vector3[])value.Clone(); } }
		public Vector3[] normals { get { return (Vector3[])mNormals.Clone(); } set { mNormals = (Vector3[])value.Clone(); } }
		public Vector2[] uv { get { return (Vector2[])mUv.Clone(); } set { mUv = (Vector2[])value.Clone(); } }
		public int[] triangles { get { return (int[])mTriangles.Clone(); } set { mTriangles = (int[])value.Clone(); } }

		/// <summary>
		/// Replaces the contents with each instance's vertices (through its matrix), uvs and triangles;
		/// an instance with no mesh is reported as an error and skipped.
		/// </summary>
		public void CombineMeshes(CombineInstance[] combine)
		{
			for (int i = 0; i < combine.Length; i++)
				if (combine[i].mesh == null) Engine.Out.WriteLine("[error] Combine mesh instance " + i + " is null");
			CombineInstance[] used = combine.Where(c => c.mesh != null).ToArray();
			mVertices = used.SelectMany(c => c.mesh.mVertices.Select(v => c.transform.MultiplyPoint(v))).ToArray();
			mUv = used.SelectMany(c => c.mesh.mUv).ToArray();
			int offset = 0;
			mTriangles = used.SelectMany(c =>
			{
				int start = offset;
				offset += c.mesh.mVertices.Length;
				return c.mesh.mTriangles.Select(t => t + start).ToArray();
			}).ToArray();
			mNormals = new Vector3[0];
		}

		public override string ToString()
		{
			return name + " vertices " + string.Join(" ", mVertices) + " uv " + string.Join(" ", mUv) + " triangles " + string.Join(",", mTriangles);
		}
	}

	/// <summary>Perspective; looks along its own z.</summary>
	public class Camera : Behaviour
	{
		const float fieldOfView = 60;

		public static Camera main
		{
			get
			{
				return Engine.Scene().Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
					.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
			}
		}

		float TanHalf { get { return (float)Math.Tan(fieldOfView * Math.PI / 360); } }
		float Aspect { get { return Screen.width / (float)Screen.height; } }

		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 local = new Vector3((p.x / Screen.width * 2 - 1) * TanHalf * Aspect, (p.y / Screen.height * 2 - 1) * TanHalf, 1);
			return new Ray(transform.position, transform.rotation * local);
		}

		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (w - transform.position);
			return new Vector3((l.x / (l.z * TanHalf * Aspect) + 1) / 2 * Screen.width, (l.y / (l.z * TanHalf) + 1) / 2 * Screen.height, l.z);
		}
	}
}
