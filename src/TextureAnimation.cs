/*
 * Plays a sprite-sheet animation by stepping this renderer's texture offset across a grid of
 * SpriteCols by SpriteRows cells, starting at the material's initial offset and using its scale as
 * one cell's size.
 */
using UnityEngine;

public class TextureAnimation : MonoBehaviour
{
	public int SpriteCols = 1;
    public int SpriteRows = 1;
    public int FrameSpeed = 12;

	private int mCurrentFrame;
    private float mFrameDeltaTime;
    private Material mTextureMaterial;
    private float mSpriteInitialTileX;
    private float mSpriteInitialTileWidth;
    private float mSpriteInitialTileY;
    private float mSpriteInitialTileHeight;

    // Use this for initialization
    void Start()
    {
        // renderer.material is a per-renderer copy, so offset changes don't reach other objects
        // sharing the material.
        mTextureMaterial = renderer.material;
        mSpriteInitialTileX = mTextureMaterial.mainTextureOffset.x;
        mSpriteInitialTileWidth = mTextureMaterial.mainTextureScale.x;
        mSpriteInitialTileY = mTextureMaterial.mainTextureOffset.y;
        mSpriteInitialTileHeight = mTextureMaterial.mainTextureScale.y;

        if (FrameSpeed < 1)
            FrameSpeed = 1;
        // Clamping to 1 keeps the modulo and cell count in Update from working with zero.
        if (SpriteCols < 1)
            SpriteCols = 1;
        if (SpriteRows < 1)
            SpriteRows = 1;
    }

    // Update is called once per frame
    void Update()
    {
        // Calculate index
        // Repeat when exhausting all cells
        if (mFrameDeltaTime > 1)
        {
            mCurrentFrame = (mCurrentFrame + 1) >= (SpriteCols * SpriteRows) ? 0 : (mCurrentFrame + 1);
            mFrameDeltaTime = 0;
        }
        else
        {
            mFrameDeltaTime += FrameSpeed * Time.deltaTime;
        }

        float tileX = mSpriteInitialTileX + (mSpriteInitialTileWidth * (mCurrentFrame % SpriteCols));
        // Rows run downward: with 4 columns, frame 5 is column 1, row 1, so the offset is one cell
        // width right and one cell height down from the start.
        float tileY = mSpriteInitialTileY - (mSpriteInitialTileHeight * Mathf.Floor(mCurrentFrame / SpriteCols));
        mTextureMaterial.mainTextureOffset = new Vector2(tileX, tileY);
    }
}
