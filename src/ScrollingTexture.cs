/*
 * Each HandleUpdate scrolls the main texture by uvAnimationRate per second. The offset keeps
 * accumulating even while the renderer is disabled.
 */
using UnityEngine;

public class ScrollingTexture : MonoBehaviour
{
	public Vector2 uvAnimationRate = new Vector2( 1.0f, 0.0f );
	private Vector2 uvOffset      = Vector2.zero;
	
	// Use this for initialization
	void Start()
	{
		
	}
	
	public void HandleUpdate()
	{
			uvOffset += (uvAnimationRate) * Time.deltaTime;
		if (renderer.enabled)
		{
			renderer.material.mainTextureOffset = uvOffset;
		}
	}
}
