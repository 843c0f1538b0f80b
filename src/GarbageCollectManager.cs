using UnityEngine;
using System;

public class GarbageCollectManager : MonoBehaviour {
	
	public float Frequency;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// Frequency must be nonzero; a fractional value may never match and never collect.
		if(Time.frameCount % Frequency == 0)
		{
			
			GC.Collect();
			
		}
			
	}
}
