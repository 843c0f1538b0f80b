using UnityEngine;


/// <summary>
/// Edit-mode helper that maps a pixel rectangle of the material's main texture onto the quad's UVs
/// and shifts its vertices by an offset.
/// </summary>
[ExecuteInEditMode]
[RequireComponent(typeof(MeshFilter))] 
[RequireComponent(typeof(MeshRenderer))]
public class MeshMaker: MonoBehaviour
{
	#region Variables
	
	// The texture options on inspector
	public Vector2 PixelTextureSize;
	public Vector2 PixelTexturePosition;

    // The mesh scale on scene
	public Vector3 SourceMeshPositionOffset;
	public bool FlipHorizontal = false;

    // Cache the texture to process
	private Vector2 SourceTexturePosition;
	private Vector2 SourceTextureSize;

	// To store the current size
	private Vector2[] mNewUVS;
	private Vector3[] mNewVertices;
	
	// Get our custom texture
	private Material mMaterial;

    // Default size of the mesh
    private Vector3[] DEFAULT_MESH_VERTICES = {
                                                        new Vector3(1, 0, 1),
                                        	            new Vector3(-1, 0, 1),
                                        	            new Vector3(1, 0, -1),
                                        	            new Vector3(-1, 0, -1)
                                                     };
    #endregion

    #region MonoBehaviour Callback
    void Start ()
	{
        // Cleared so the first edit-mode Update reads the current mesh back through AttachTexture
        // before writing anything.
        mMaterial = null;
    }
	
	void Update ()
	{
        // Editor only; at play time the mesh keeps whatever was last written.
        if (!Application.isPlaying)
        {
			// Pixels divided by texture size give UV units: a 64x32 region at 128,0 on a 256x256
			// texture gives position 0.5,0 and size 0.25,0.125.
			if (mMaterial != null)
	        {
	            // Convert the pixel value to the texture value
	            SourceTexturePosition = new Vector2(PixelTexturePosition.x / mMaterial.mainTexture.width,
	                                                PixelTexturePosition.y / mMaterial.mainTexture.height);
	            SourceTextureSize = new Vector2(PixelTextureSize.x / mMaterial.mainTexture.width,
	                                            PixelTextureSize.y / mMaterial.mainTexture.height);
				
				// Flipping swaps the left and right UVs of each row (indices 0/1 and 2/3),
				// mirroring the image across the quad.
				if(FlipHorizontal)
				{
					// Pixel Y counts down from the top edge while V counts up, hence 1 minus; in
					// the example indices 0 and 1 get V 0.875 and indices 2 and 3 get V 1.
					mNewUVS[1] = new Vector2(SourceTexturePosition.x,
		                                     1f - SourceTextureSize.y - SourceTexturePosition.y);
		            mNewUVS[0] = new Vector2(SourceTextureSize.x + SourceTexturePosition.x,
		                                     1f - SourceTextureSize.y - SourceTexturePosition.y);
		            mNewUVS[3] = new Vector2(SourceTexturePosition.x,
		                                     1f - SourceTexturePosition.y);
		            mNewUVS[2] = new Vector2(SourceTextureSize.x + SourceTexturePosition.x,
		                                     1f - SourceTexturePosition.y);
				}
				else
				{
		            // Process the UV mapping
		            mNewUVS[0] = new Vector2(SourceTexturePosition.x,
		                                     1f - SourceTextureSize.y - SourceTexturePosition.y);
		            mNewUVS[1] = new Vector2(SourceTextureSize.x + SourceTexturePosition.x,
		                                     1f - SourceTextureSize.y - SourceTexturePosition.y);
		            mNewUVS[2] = new Vector2(SourceTexturePosition.x,
		                                     1f - SourceTexturePosition.y);
		            mNewUVS[3] = new Vector2(SourceTextureSize.x + SourceTexturePosition.x,
		                                     1f - SourceTexturePosition.y);
				}

				// Put our new texture
	            GetComponent<MeshFilter>().sharedMesh.uv = mNewUVS;

                // Each vertex is rebuilt from the captured base rather than from the last result,
                // so offsets never pile up across frames; X is negated.
                for (int i = 0; i < mNewVertices.Length; i++)
                {
                    mNewVertices[i] = DEFAULT_MESH_VERTICES[i] + new Vector3(-SourceMeshPositionOffset.x,
                                                                             SourceMeshPositionOffset.y,
                                                                             SourceMeshPositionOffset.z);
                }

                // Writes go to sharedMesh, so every object using this mesh sees the change.
                GetComponent<MeshFilter>().sharedMesh.vertices = mNewVertices;
				
	            Resources.UnloadUnusedAssets();
	        }
			else if(renderer.sharedMaterial != null && renderer.sharedMaterial.mainTexture != null && GetComponent<MeshFilter>().sharedMesh != null)
	        {
	            // First pass needs a material with a texture and a mesh.
	            AttachTexture();
	        }
		}
    }
	#endregion
	
	#region Helper Methods
	/// <summary>
	/// Reverse of Update: reads the current UVs and vertices back into the pixel and offset fields,
	/// so attaching leaves the quad as it was.
	/// </summary>
	void AttachTexture()
	{
		mMaterial = renderer.sharedMaterial;
        // Takes this mesh's current vertices as this MeshMaker's own base.
        DEFAULT_MESH_VERTICES = GetComponent<MeshFilter>().sharedMesh.vertices;
		
        mNewUVS = GetComponent<MeshFilter>().sharedMesh.uv;
        mNewVertices = GetComponent<MeshFilter>().sharedMesh.vertices;
		
        // Uses the same top-down Y as Update: a V of 1 at index 2 means pixel row 0. A flipped
        // quad has its left UV at index 1 and its right one at index 0.
        int left = FlipHorizontal ? 1 : 0;
        SourceTexturePosition = new Vector2(mNewUVS[left].x, 1 - mNewUVS[2].y);
        SourceTextureSize = new Vector2(mNewUVS[1 - left].x - SourceTexturePosition.x,
                                        1 - mNewUVS[0].y - SourceTexturePosition.y);
		
        //Before Factor
		SourceMeshPositionOffset = new Vector3 (DEFAULT_MESH_VERTICES[0].x - mNewVertices[0].x, DEFAULT_MESH_VERTICES[0].y - mNewVertices[0].y, mNewVertices[0].z - DEFAULT_MESH_VERTICES[0].z);
		
        // Back to pixels: size 0.25 on a 256-wide texture gives 64.
        PixelTextureSize = new Vector2((SourceTextureSize.x * mMaterial.mainTexture.width),
                                       (SourceTextureSize.y * mMaterial.mainTexture.height));
        PixelTexturePosition = new Vector2((SourceTexturePosition.x * mMaterial.mainTexture.width),
                                           (SourceTexturePosition.y * mMaterial.mainTexture.height));
	}
	
    /// <summary>
    /// Merges the meshes of enabled child renderers into the parent's mesh, hides those children
    /// and gives the parent the first valid renderer's material.
    /// </summary>
    public static void CombineMeshProcess(GameObject parent)
    {
        // Get the major properties that necessarily component
        // Missing filter and renderer are added so the merged mesh has a place to live and draw.
        MeshFilter parentMeshFilter = parent.GetComponent<MeshFilter>();
        if (parentMeshFilter == null)
        {
            parentMeshFilter = parent.AddComponent<MeshFilter>();
        }

        MeshRenderer parentMeshRenderer = parent.GetComponent<MeshRenderer>();
        if (parentMeshRenderer == null)
        {
            parentMeshRenderer = parent.AddComponent<MeshRenderer>();
        }
		
        // Includes the parent's own filter, which is skipped below; the unused slots are cut off
        // before combining.
        MeshFilter[] meshFilters = parent.GetComponentsInChildren<MeshFilter>();
        CombineInstance[] combine = new CombineInstance[meshFilters.Length];
		
        int j = 0;
        int validMeshGet = -1;
        for (int i = 0; i < meshFilters.Length; i++)
        {
            // Don't do if mesh is null, renderer is disabled, or mesh is parent
            if (meshFilters[i].sharedMesh == null)
            continue;
            if (meshFilters[i].renderer.enabled == false)
            continue;
			
            // Picked before the parent check, so the parent itself can supply the material.
            if (validMeshGet == -1)
                validMeshGet = i;
			
            if (meshFilters[i].Equals(parentMeshFilter))
            continue;
			
            combine[j].mesh = meshFilters[i].sharedMesh;
            // Parent moved to the origin while the matrix is read, and its inverse matrix takes out
            // its rotation and scale, so the merged mesh lies in the parent's own space.
            Vector3 parentTransformStack = parent.transform.position;
            parent.transform.position = Vector3.zero;
            combine[j].transform = parent.transform.worldToLocalMatrix * meshFilters[i].transform.localToWorldMatrix;
            // Hidden so the merged copy is not drawn twice; a later run skips these, as disabled
            // renderers are ignored.
            meshFilters[i].renderer.enabled = false;
            parent.transform.position = parentTransformStack;
            j++;
        }
        System.Array.Resize(ref combine, j);
		
        // An existing parent mesh is reused; CombineMeshes replaces its contents.
        if (parentMeshFilter.sharedMesh == null)
        {
           	parentMeshFilter.sharedMesh = new Mesh();
           	parentMeshFilter.sharedMesh.name = "CombinedMesh";
        }
    
        // Final process of combining all mesh into one
        parentMeshFilter.sharedMesh.CombineMeshes(combine);
            
        // Set combine mesh renderer
        if (validMeshGet != -1)
            parentMeshRenderer.sharedMaterial = meshFilters[validMeshGet].renderer.sharedMaterial;
        Resources.UnloadUnusedAssets();
    }
	#endregion
}
