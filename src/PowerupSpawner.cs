using UnityEngine;

public class PowerupSpawner : MonoBehaviour
{
	public int Delay = 10;
	public GameObject MiniMode;
	
	public float mTimer;
	
	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
		// The timer is in seconds of scaled time; Delay 10 means roughly one MiniMode pickup every
		// ten seconds.
		mTimer += Time.deltaTime;
		if (mTimer > Delay)
		{
			// Reset to zero rather than subtracting Delay, so any overshoot past Delay is dropped
			// each cycle.
			mTimer = 0;
			Object.Instantiate(MiniMode, transform.position, transform.rotation);
		}
	}
}
