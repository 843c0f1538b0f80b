/*
 * Scrolls the sky texture by uvAnimationRate per second and sets both lights to an intensity
 * chosen by the offset's y band, starting them at 0.4. When y falls in [0.8, 0.9), the offset
 * returns to zero and the cycle repeats.
 */
using UnityEngine;

public class SkyManager : MonoBehaviour {
	public Light mylight;
	public Light mylight2;
	private Vector2 uvOffset;
	
	public Vector2 uvAnimationRate = new Vector2( 1.0f, 0.0f );
	// Use this for initialization
	void Start () {
		mylight.intensity = .4f;
		mylight2.intensity = .4f;
		
		uvOffset = renderer.material.mainTextureOffset;
	}
	
	// Update is called once per frame
	void Update ()
	{
		uvOffset += (uvAnimationRate) * Time.deltaTime;
		if (renderer.enabled)
		{
			renderer.material.mainTextureOffset = uvOffset;
		}
		// The bands read the material's offset, which stops updating while the renderer is
		// disabled. Below 0.1 and in [0.4, 0.7), intensity is left unchanged. Example: with rate y
		// 0.02, y reaches 0.1 after 5 seconds and the lights drop to 0.15.
		if (renderer.material.mainTextureOffset.y >= 0.1f)
		{
			if (renderer.material.mainTextureOffset.y < 0.2f)
			{
				mylight.intensity = .15f;
				mylight2.intensity = .15f;
			}
		}
		if (renderer.material.mainTextureOffset.y >= 0.2f)
		{
			if (renderer.material.mainTextureOffset.y < 0.3f)
			{
				mylight.intensity = .2f;
				mylight2.intensity = .2f;
			}
		}
		if (renderer.material.mainTextureOffset.y >= 0.3f)
		{
			if (renderer.material.mainTextureOffset.y < 0.4f)
			{
				mylight.intensity = .4f;
				mylight2.intensity = .4f;
			}
		}
		if (renderer.material.mainTextureOffset.y >= 0.7f)
		{
			if (renderer.material.mainTextureOffset.y < 0.8f)
			{
				mylight.intensity = .2f;
				mylight2.intensity = .2f;
			}
		}
		if (renderer.material.mainTextureOffset.y >= 0.8f)
		{
			if (renderer.material.mainTextureOffset.y < 0.9f)
			{
				mylight.intensity = .15f;
				mylight2.intensity = .15f;
				uvOffset = Vector2.zero;
			}
		}
	}
}
