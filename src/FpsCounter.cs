/*
 * Shows the average frames per second on a TextMesh, refreshed every updateInterval seconds of
 * real time.
 */
using UnityEngine;

public class FpsCounter : MonoBehaviour {
	
	public float updateInterval = 5;
	
	private int frames = 0;
	private float lastSampleTime;
	private float fps = 0;
	
	// Use this for initialization
	void Start () {
		
		lastSampleTime = Time.realtimeSinceStartup;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		frames++;
		
		float newTime =Time.realtimeSinceStartup;
		
		
		if(newTime> lastSampleTime + updateInterval)
		{
			// For example, 300 frames over 5.0 seconds gives 60, shown as "60FPS"; real time keeps
			// running while timeScale is 0.
			fps = frames / (newTime - lastSampleTime);
			
			this.GetComponent<TextMesh>().text=(int)fps + "FPS";
			
			frames = 0;
			lastSampleTime=newTime;
		}
		
	}
}
