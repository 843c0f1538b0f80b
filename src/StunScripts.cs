using UnityEngine;

public class StunScripts : MonoBehaviour
{
	
	// Use this for initialization
	void Start()
	{
		
	}
	
	// Update is called once per frame
	void Update()
	{
		// Spins at 200 degrees per second around y.
		transform.Rotate(new Vector3(0,200,0) * Time.deltaTime);
	}
}
