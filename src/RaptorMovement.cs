/*
 * While active, each HandleUpdate moves a raptor along its local z and nudges it sideways toward
 * the tagged Player. It deactivates once world z drops below -20, and ground contact plays a
 * stomp.
 */
using UnityEngine;

public class RaptorMovement : MonoBehaviour
{
	public float Speed = 0.5f;
	public bool MiniMode = false;
	public AudioClip DinoStomp;
	
	// Use this for initialization
	void Start()
	{
	}
	public void HandleUpdate()
	{
		//slows/speeds up dino
		if (gameObject.active)
		{
			float dist = Speed * Time.deltaTime;
			transform.Translate(0,0,dist);
			FollowPlayer();
			
			if (transform.position.z < -20)
			{
				gameObject.SetActiveRecursively(false);
			}
		}
	}
	
	private void FollowPlayer()
	{
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		
		// The raptor holds still within 0.2 of the player's x. The sideways step is 1 unit per
		// second in local space, so its world direction depends on the raptor's rotation.
		if (transform.position.x < player.transform.position.x - .2f  )
		{
			transform.Translate(-Time.deltaTime, 0, 0);
		}
		else if ( transform.position.x > player.transform.position.x + .2f  )
		{
			transform.Translate(Time.deltaTime, 0, 0);
		}
	}
	
	private void OnCollisionEnter(Collision collis)
	{
		if (collis.gameObject.tag == "Ground")
		{
			audio.PlayOneShot(DinoStomp);
		}
	}
}
