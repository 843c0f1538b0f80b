using UnityEngine;

public class ParticleAutoDestroy : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Destroys the object once its particle system stops playing, so the effect must not loop.
		if(!this.gameObject.particleSystem.isPlaying)
		{
			Destroy (this.gameObject);	
		}
		
	}
}
