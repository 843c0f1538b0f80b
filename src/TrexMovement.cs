/*
 * While active, each HandleUpdate runs a Trex through a walk, roar and run cycle. It walks until z
 * reaches 38, then alternates roar and roarshot, firing one Blast per roarshot up to MaxBlasts.
 * After that it runs on and deactivates past z -80. Ground contact plays a stomp.
 */
using UnityEngine;

public class TrexMovement : MonoBehaviour
{
	public float Speed = 5;
	private int MaxBlasts = 5;
	private int NumberOfBlasts = 0;
	public GameObject Blast;
	private MovStats MovementState;
	public ParticleSystem particles;
	private bool IsiTouch = false;
	
	public AudioClip DinoStomp;
	public AudioClip DinoRoar;
	
	// Use this for initialization
	void Start()
	{
		particles.Stop();
	}
	public void HandleUpdate()
	{
		if (gameObject.active)
		{
			switch (MovementState)
			{
			case MovStats.Walk:
				transform.Translate(0,0,Speed * Time.deltaTime);
				if (transform.position.z <= 38)
				{
					gameObject.animation.Play("roar");
					MovementState = MovStats.Roar;
				}
				break;
			case MovStats.Roar:
				// Both roar states wait for the playing animation to end, so five blasts take five
				// roar and roarshot pairs. Once the count is reached, walk starts at once without
				// waiting.
				if (NumberOfBlasts < MaxBlasts)
				{
					if (!gameObject.animation.isPlaying)
					{
						gameObject.animation.Play("roarshot");
						ShootBlast();
						MovementState = MovStats.RoarRecover;
					}
				}
				else
				{
					gameObject.animation.Play("walk");
					MovementState = MovStats.Run;
				}
				break;
			case MovStats.RoarRecover:
				if (!gameObject.animation.isPlaying)
				{
					gameObject.animation.Play("roar");
					MovementState = MovStats.Roar;
				}
				break;
			case MovStats.Run:
				transform.Translate(0,0, Speed * Time.deltaTime);
				if (transform.position.z < -80)
				{
					// Counter and state are reset before deactivating, so a reactivated Trex
					// starts the cycle fresh.
					NumberOfBlasts = 0;
					MovementState = MovStats.Walk;
					gameObject.SetActiveRecursively(false);
				}
				break;
			}
		}
	}
	
	private void ShootBlast()
	{
		Object.Instantiate(Blast, transform.position, Blast.transform.rotation);
		audio.PlayOneShot(DinoRoar);
		if (!IsiTouch)
		{
			particles.Play();
		}
		NumberOfBlasts ++;
	}
	
	private void OnCollisionEnter(Collision collis)
	{
		if (collis.gameObject.tag == "Ground")
		{
			audio.PlayOneShot(DinoStomp);
		}
	}
}
