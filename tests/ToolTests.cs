/*
 * Xunit tests of the editor tools that build meshes and set texture rectangles, of
 * MeshMaker.CombineMeshProcess, and of the XMLNode classes. The maker tests switch edit mode with
 * the edit command, change fields with set commands, and then read the resulting mesh or material.
 * Their uv numbers fit a 256-pixel texture, where a pixel rectangle maps to a fraction of it with
 * y measured from the top. SecondQuad puts another maker in the scene before each maker test.
 */
using UnityEngine;
using Xunit;

public class ToolTests
{
	[Fact]
	public void TextureMakerBuildsItsQuadAndMapsThePixelRectangleInTheEditorOnly()
	{
		Game game = new Game();
		// A second quad with its own maker is in the scene, so the checks on Title show the maker
		// working on its own object's mesh.
		SecondQuad<TextureMaker>();
		game.Run("edit");
		TextureMaker maker = game.Get<TextureMaker>("Title");
		Assert.Equal("Title_mesh", game.Get<MeshFilter>("Title").sharedMesh.name);
		Assert.Equal(new Vector2(256, 256), maker.PixelTextureSize);
		Assert.Equal(Vector2.zero, maker.PixelTexturePosition);
		game.Run("set Title TextureMaker PixelTextureSize 64,32", "set Title TextureMaker PixelTexturePosition 128,0", "wait 0.1");
		// Right after the sets, the last uv is still (1, 1); the new rectangle shows only once
		// edit runs again.
		Assert.Equal(new Vector2(1, 1), game.Get<MeshFilter>("Title").sharedMesh.uv[3]);
		string shown = game.Run("edit", "show Title");
		// Size 64×32 at pixel 128,0 gives u from 128/256 = 0.5 to 192/256 = 0.75, and v from 1 −
		// 32/256 = 0.875 to 1.
		Assert.Contains("uv (0.5, 0.875) (0.75, 0.875) (0.5, 1) (0.75, 1)", shown);
		Assert.Equal(new Vector3(1, 0, 1), game.Get<MeshFilter>("Title").sharedMesh.vertices[0]);
	}

	[Fact]
	public void MeshMakerMapsFlipsAndMovesAnExistingQuad()
	{
		Game game = new Game();
		SecondQuad<MeshMaker>();
		game.Run("edit", "set Logo MeshMaker PixelTextureSize 64,32", "set Logo MeshMaker PixelTexturePosition 128,0",
			"set Logo MeshMaker FlipHorizontal true", "set Logo MeshMaker SourceMeshPositionOffset 1,0.5,0", "edit");
		Mesh mesh = game.Get<MeshFilter>("Logo").sharedMesh;
		Vector2[] flipped = { new Vector2(0.75f, 0.875f), new Vector2(0.5f, 0.875f), new Vector2(0.75f, 1), new Vector2(0.5f, 1) };
		// FlipHorizontal swaps the two u values of each row, so 0.75 comes before 0.5.
		Assert.Equal(flipped, mesh.uv);
		Assert.Equal(new Vector3(0, 0.5f, 1), mesh.vertices[0]);
		Assert.Equal(new Vector3(-2, 0.5f, -1), mesh.vertices[3]);

		// The scene opened again: the flipped quad is read back as it was saved.
		game = new Game("set Logo MeshMaker FlipHorizontal true");
		// The mesh is given the flipped uv as it was saved, and two edit toggles rebuild it; the
		// maker reads 64×32 back from the uv (0.25 × 256 and 0.125 × 256) and does not flip it a
		// second time.
		game.Get<MeshFilter>("Logo").sharedMesh.uv = flipped;
		game.Run("edit", "edit");
		Assert.Equal(flipped, game.Get<MeshFilter>("Logo").sharedMesh.uv);
		Assert.Equal(new Vector2(64, 32), game.Get<MeshMaker>("Logo").PixelTextureSize);
	}

	/// <summary>Another quad in the scene, twice the size, with a texture and the given maker.</summary>
	static void SecondQuad<T>() where T : Component
	{
		GameObject quad = new GameObject("Quad").Drawn();
		quad.AddComponent<MeshFilter>().sharedMesh = new Mesh
		{
			vertices = new[] { new Vector3(2, 0, 2), new Vector3(-2, 0, 2), new Vector3(2, 0, -2), new Vector3(-2, 0, -2) },
			uv = new[] { new Vector2(0, 0), new Vector2(1, 0), new Vector2(0, 1), new Vector2(1, 1) }
		};
		quad.AddComponent<T>();
	}

	[Fact]
	public void TextureModifierSetsTheMaterialScaleAndOffset()
	{
		Game game = new Game("set Banner TextureModifier SourceSizeInPixel 64,64", "edit");
		Material material = game.Get<Renderer>("Banner").sharedMaterial;
		// 64 pixels of a 256-pixel texture give a scale of 0.25, and measuring from the top puts
		// the y offset at 1 − 0.25 = 0.75.
		Assert.Equal(new Vector2(0.25f, 0.25f), material.mainTextureScale);
		Assert.Equal(new Vector2(0, 0.75f), material.mainTextureOffset);
	}

	[Fact]
	public void CombineMeshProcessMergesTheEnabledChildMeshesIntoTheParent()
	{
		Game game = new Game();
		GameObject parent = new GameObject("Parent");
		// The parent's position, rotation and scale do not show in the result, because the
		// vertices come out in the parent's own space.
		parent.transform.position = new Vector3(5, 0, 0);
		parent.transform.rotation = Quaternion.AngleAxis(90, Vector3.up);
		parent.transform.localScale = new Vector3(2, 2, 2);
		Material first = new Material(new Texture2D(8, 8));
		GameObject[] children = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject child = children[i] = new GameObject("Child" + i);
			child.transform.parent = parent.transform;
			child.transform.localPosition = new Vector3(i, 0, 0);
			child.AddComponent<MeshFilter>().sharedMesh = new Mesh { vertices = new[] { Vector3.zero, Vector3.up }, uv = new Vector2[2], triangles = new[] { 0, 1, 0 } };
			child.AddComponent<MeshRenderer>().sharedMaterial = i == 0 ? first : new Material(first);
		}
		children[1].renderer.enabled = false;
		MeshMaker.CombineMeshProcess(parent);
		Mesh mesh = parent.GetComponent<MeshFilter>().sharedMesh;
		// Child1's renderer is off, so only children 0 and 2 are merged; child 2 sits at local x
		// 2, and its triangle indices are shifted up by the two vertices before it.
		Assert.Equal("(0, 0, 0) (0, 1, 0) (2, 0, 0) (2, 1, 0)", string.Join(" ", mesh.vertices));
		Assert.Equal(new[] { 0, 1, 0, 2, 3, 2 }, mesh.triangles);
		Assert.False(children[0].renderer.enabled || children[2].renderer.enabled);
		// The parent takes the first child's material and keeps its position, and the merged
		// children's renderers are switched off.
		Assert.Same(first, parent.renderer.sharedMaterial);
		Assert.Equal(new Vector3(5, 0, 0), parent.transform.position);
		Assert.DoesNotContain("[error]", game.Output);
	}

	[Fact]
	public void XmlNodesFollowPathsAndTheListPopsItsLastEntry()
	{
		XMLNode doc = new XMLNode(), root = new XMLNode(), item = new XMLNode(), other = new XMLNode();
		XMLNodeList roots = new XMLNodeList(), items = new XMLNodeList();
		item["name"] = "second";
		// Push returns the new count; a path alternates keys and list indexes, split on >, and a
		// missing key gives null.
		Assert.Equal(1, items.Push(other));
		Assert.Equal(2, items.Push(item));
		root["item"] = items;
		roots.Push(root);
		doc["root"] = roots;
		Assert.Equal("second", doc.GetValue("root>0>item>1>name"));
		Assert.Same(item, doc.GetNode("root>0>item>1"));
		Assert.Same(items, doc.GetNodeList("root>0>item"));
		Assert.Null(doc.GetValue("root>0>missing>name"));
		items.Push(other);
		// Pop takes the entry pushed last, leaving other and then item.
		Assert.Same(other, items.Pop());
		Assert.Equal(new object[] { other, item }, items.ToArray());
	}
}
