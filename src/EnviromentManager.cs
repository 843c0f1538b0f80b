/*
 * Passes each frame's update on to every scrolling background, in array order.
 */
using UnityEngine;

public class EnviromentManager : MonoBehaviour {
	
	public ScrollingTexture[] Backgrounds;
	
	// Use this for initialization
	void Start () {
	
		
	
	}
	
	public void HandleUpdate()
	{
		
		for(int x =0; x < Backgrounds.Length; x++)
		{
			Backgrounds[x].HandleUpdate();
		}
		
	}
}
