/*
 * Plays a sprite sheet by moving the material's texture offset one tile at a time. It steps left
 * to right across MaxColumns, then down a row, wrapping after MaxRows. The tile the material
 * starts on counts as frame 0, row 0.
 */
using UnityEngine;

public class TexAnimation : MonoBehaviour
{
	public int FrameSpeed = 12;
	public int MaxRows;
	public int MaxColumns;
	
	private int CurrentFrame = 0;
	private int CurrentRow = 0;
	private float FrameDeltaTime = 0;
	
	private Material mTextureMaterial;
	private float SpriteInitialTileX;
	private float SpriteInitialTileWidth;
	private float SpriteInitialTileY;
	private float SpriteInitialTileHeight;
	
	// Use this for initialization
	void Start()
	{
		mTextureMaterial = renderer.material;
		SpriteInitialTileX = mTextureMaterial.mainTextureOffset.x;
		SpriteInitialTileWidth = mTextureMaterial.mainTextureScale.x;
		
		SpriteInitialTileY = mTextureMaterial.mainTextureOffset.y;
		SpriteInitialTileHeight = mTextureMaterial.mainTextureScale.y;
	}
	
	// Update is called once per frame
	void Update()
	{
		// Time builds up at FrameSpeed per second, and the tile advances on the first Update after
		// it passes 1, adding no time on that Update. Example: at FrameSpeed 12 and 0.1 s frames,
		// one frame adds 1.2 and the next advances, so tiles change every 0.2 s.
		if (FrameDeltaTime > 1)
		{
			if ((CurrentFrame + 1) >= MaxColumns)
			{
				CurrentFrame = 0;
				CurrentRow ++;
				if (CurrentRow >= MaxRows)
				{
					CurrentRow = 0;
				}
			}
			else
			{
				CurrentFrame ++;
			}
			FrameDeltaTime = 0;
		}
		else
		{
			FrameDeltaTime += FrameSpeed * Time.deltaTime;
		}
		float x = SpriteInitialTileX + SpriteInitialTileWidth * CurrentFrame;
		float y = SpriteInitialTileY - SpriteInitialTileHeight * CurrentRow;
		mTextureMaterial.mainTextureOffset = new Vector2(x,y);
	}
}
