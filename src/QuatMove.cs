/*
 * While active, each HandleUpdate moves the creature along its local z and drops a Rock 0.7 units
 * above it every delay seconds. When its animation ends it replays idle with a stomp sound, and it
 * deactivates once z is below -50.
 */
using UnityEngine;

public class QuatMove : MonoBehaviour
{
	public float Speed = 0.5f;
	public bool MiniMode = false;
	public AudioClip DinoStomp;
	public GameObject Rock;

	private float mTimer = 0;
    private float delay = 1.0f;
	
	// Use this for initialization
	void Start()
	{
		
	}
	public void HandleUpdate()
	{
		if (gameObject.active)
		{
			mTimer += Time.deltaTime;
			if (mTimer >= delay)
			{
				mTimer = 0;
				Object.Instantiate(Rock, new Vector3(transform.position.x, transform.position.y + 0.7f, transform.position.z), transform.rotation);
			}
			float dist = Speed * Time.deltaTime;
			transform.Translate(0,0,dist);
			
			if (!animation.isPlaying)
			{
				audio.PlayOneShot(DinoStomp);
				animation.Play("idle");
			}
			
			if (transform.position.z < -50)
			{
				gameObject.SetActiveRecursively(false);
			}
		}
	}
}
