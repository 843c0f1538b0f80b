using UnityEngine;

public class LightManager : MonoBehaviour {
	
	public Light Light1;
	
	private float LightBrightness;
	private float LightMax = 0.5f;
	private float LightSpeed = -0.002f;
	
	// Use this for initialization
	void Start () {
		
		LightBrightness = LightMax;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
		
		if(MenuVariables.AutoGenerate){
			
			LightBrightness+= LightSpeed*Time.deltaTime;
			Light1.intensity = LightBrightness;
			
			// Brightness bounces between 0 and 0.5, and it can overshoot either edge by one step
			// before the direction flips; it flips only while still heading out, so a longer frame's
			// overshoot does not flip it back.
			if((LightBrightness<0 && LightSpeed<0) || (LightBrightness>LightMax && LightSpeed>0))
			{
				LightSpeed*= -1;
			}
			
		}
		
	}
}
