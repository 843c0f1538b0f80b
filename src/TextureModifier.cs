/*
 * In edit mode, sets the shared material's tiling and offset so it shows a pixel rectangle of its
 * texture, measured from the top-left; a zero size keeps full scale on that axis.
 */
using UnityEngine;

[ExecuteInEditMode()]
public class TextureModifier : MonoBehaviour
{
	#region Variables
    public Vector2 SourceSizeInPixel;
	public Vector2 SourcePositionInPixel;
	#endregion
	#region MonoBehaviour Callbacks
	void Update ()
	{
        if (!Application.isPlaying)
        {
            float textScaleX = (SourceSizeInPixel.x == 0) ? 1 : (SourceSizeInPixel.x / renderer.sharedMaterial.mainTexture.width);
            float textScaleY = (SourceSizeInPixel.y == 0) ? 1 : (SourceSizeInPixel.y / renderer.sharedMaterial.mainTexture.height);
            float textOffsetX = SourcePositionInPixel.x / renderer.sharedMaterial.mainTexture.width;
            float textOffsetY = -SourcePositionInPixel.y / renderer.sharedMaterial.mainTexture.height;

            renderer.sharedMaterial.mainTextureScale = new Vector2(textScaleX, textScaleY);
            // Example: a 512 by 512 texture with size (128, 64) at (0, 0) gives scale (0.25,
            // 0.125) and offset (0, 0.875), the top strip.
            renderer.sharedMaterial.mainTextureOffset = new Vector2(textOffsetX, 1f - textScaleY + textOffsetY);

            Resources.UnloadUnusedAssets();
        }
	}
	#endregion
}
