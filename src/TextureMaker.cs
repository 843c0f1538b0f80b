/*
 * In edit mode only, lets a quad show a chosen pixel rectangle of its material's texture and be
 * shifted in place. Start builds a default quad if the object has no MeshFilter, then caches its
 * UVs and vertices. Update waits for a textured material, calls AttachTexture once to read the
 * mesh back into the pixel and offset fields, and from then on rewrites the shared mesh's UVs and
 * vertices from those fields on every editor update.
 */
using UnityEngine;

[ExecuteInEditMode()]
public class TextureMaker : MonoBehaviour
{
	#region Variables
	static string MESH_NAME_SUFIX = "_mesh";
	
	// The texture options on inspector
	public Vector2 PixelTextureSize;
	public Vector2 PixelTexturePosition;


	//This is the custom mesh
	
	//vertices uv triangles    
    static int[] DEFAULT_MESH_TRIANGLES = { 1, 0, 3,
                                            3, 0, 2 };
    static Vector2[] DEFAULT_MESH_UVS = {   new Vector2(0, 0),
            							    new Vector2(1, 0),
            							    new Vector2(0, 1),
            							    new Vector2(1, 1) };
    /// <summary>
    /// Not static because AttachTexture replaces it with this mesh's vertices; the starting values
    /// are a quad spanning -1 to 1 in X and Z at Y 0.
    /// </summary>
    Vector3[] DEFAULT_MESH_VERTICES = {  new Vector3(1, 0, 1),
                                    			new Vector3(-1, 0, 1),
                                    			new Vector3(1, 0, -1),
                                    			new Vector3(-1, 0, -1) };
    static Vector3[] DEFAULT_MESH_NORMALS = {   Vector3.up,
                                    			Vector3.up,
                                    			Vector3.up,
                                    			Vector3.up };


    // The mesh scale on scene
	public Vector2 SourceMeshPositionOffset;

    // Cache the texture to process
	private Vector2 SourceTexturePosition;
	private Vector2 SourceTextureSize;

	// To store the current size
	private Vector2[] mNewUVS;

	private Vector3[] mNewVertices;
	
	// Get our custom texture
	private Material mMaterial;
    #endregion

    #region MonoBehaviour Callback
    void Start ()
	{
        // Runs only outside play mode, like Update, so play mode never builds or changes the mesh.
        if (!Application.isPlaying)
        {
            if (!gameObject.GetComponent("MeshFilter"))
            {
                gameObject.AddComponent("MeshFilter");
                gameObject.AddComponent("MeshRenderer");
                Mesh mDefaultMesh = new Mesh();
                mDefaultMesh.name = name + MESH_NAME_SUFIX;
                mDefaultMesh.vertices = DEFAULT_MESH_VERTICES;
                mDefaultMesh.uv = DEFAULT_MESH_UVS;
                mDefaultMesh.triangles = DEFAULT_MESH_TRIANGLES;
                mDefaultMesh.normals = DEFAULT_MESH_NORMALS;
                // Assigning sharedMesh means later UV and vertex writes go to this mesh object,
                // and any other object using it shows them too.
                GetComponent<MeshFilter>().sharedMesh = mDefaultMesh;

                mMaterial = null;
            }

            mNewUVS = GetComponent<MeshFilter>().sharedMesh.uv;
            mNewVertices = GetComponent<MeshFilter>().sharedMesh.vertices;
        }
    }
	
	void Update ()
	{


        if (!Application.isPlaying)
        {
			// Stays null until AttachTexture runs, so nothing is rewritten before the pixel fields
			// have been read from the mesh.
			if (mMaterial != null)
	        {
	            // Convert the pixel value to the texture value
	            SourceTexturePosition = new Vector2(PixelTexturePosition.x / mMaterial.mainTexture.width,
	                                                PixelTexturePosition.y / mMaterial.mainTexture.height);
	            // Pixel Y counts down from the texture's top while V counts up, hence the 1f minus
	            // terms below. Example: a 256 by 128 texture with position (64, 32) and size (128,
	            // 64) gives UVs from (0.25, 0.25) to (0.75, 0.75).
	            SourceTextureSize = new Vector2(PixelTextureSize.x / mMaterial.mainTexture.width,
	                                            PixelTextureSize.y / mMaterial.mainTexture.height);
	            
	            // Process the UV mapping
	            mNewUVS[0] = new Vector2(SourceTexturePosition.x,
	                                     1f - SourceTextureSize.y - SourceTexturePosition.y);
	            mNewUVS[1] = new Vector2(SourceTextureSize.x + SourceTexturePosition.x,
	                                     1f - SourceTextureSize.y - SourceTexturePosition.y);
	            mNewUVS[2] = new Vector2(SourceTexturePosition.x,
	                                     1f - SourceTexturePosition.y);
	            mNewUVS[3] = new Vector2(SourceTextureSize.x + SourceTexturePosition.x,
	                                     1f - SourceTexturePosition.y);

				// Put our new texture
	            GetComponent<MeshFilter>().sharedMesh.uv = mNewUVS;

                for (int i = 0; i < mNewVertices.Length; i++)
                {
                    // The offset's X is subtracted and its Y applied to Z; with the default vertex
                    // (1, 0, 1) and an offset of (0.5, 0.2) the result is (0.5, 0, 1.2).
                    mNewVertices[i] = DEFAULT_MESH_VERTICES[i] + new Vector3(-SourceMeshPositionOffset.x,
                                                                             0f,
                                                                             SourceMeshPositionOffset.y);
                }

                GetComponent<MeshFilter>().sharedMesh.vertices = mNewVertices;

	            Resources.UnloadUnusedAssets();
	        }
	        else if(renderer.sharedMaterial != null && renderer.sharedMaterial.mainTexture != null)
	        {
	            // Until a material with a texture is set the mesh is never rewritten.
	            AttachTexture();
	        }
		}
    }
	#endregion
	
	#region Helper Methods
	void AttachTexture()
	{
		mMaterial = renderer.sharedMaterial;
        // Takes this mesh's current vertices as this TextureMaker's own base; the offset below
        // measures how far the vertices read in Start lie from it.
        DEFAULT_MESH_VERTICES = GetComponent<MeshFilter>().sharedMesh.vertices;
		
        // These lines invert the UV formulas in Update, so the first update after attaching writes
        // back the same UVs.
        SourceTexturePosition = new Vector2(mNewUVS[0].x, 1 - mNewUVS[2].y);
        SourceTextureSize = new Vector2(mNewUVS[1].x - SourceTexturePosition.x,
                                        1 - mNewUVS[0].y - SourceTexturePosition.y);
		
		//Default Factor
		SourceMeshPositionOffset = new Vector2 (DEFAULT_MESH_VERTICES[0].x - mNewVertices[0].x, mNewVertices[0].z - DEFAULT_MESH_VERTICES[0].z);
		
        // Multiplying by the texture size undoes Update's division, just as the offset above,
        // added back as (-X, 0, Y), reproduces the cached vertex 0.
        PixelTextureSize = new Vector2((SourceTextureSize.x * mMaterial.mainTexture.width),
                                       (SourceTextureSize.y * mMaterial.mainTexture.height));
        PixelTexturePosition = new Vector2((SourceTexturePosition.x * mMaterial.mainTexture.width),
                                           (SourceTexturePosition.y * mMaterial.mainTexture.height));
	}
	#endregion
}
