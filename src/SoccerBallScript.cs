using UnityEngine;

public class SoccerBallScript : MonoBehaviour
{
	public float StartSpeed = 5.0f;
	private float Speed;
	private float BounceX = 4.0f;
	public AudioClip BounceSFX;
	
	// Use this for initialization
	void Start()
	{
		Speed = StartSpeed;
	}
	
	public void IncreaseSpeed()
	{
		BounceX ++;
		Speed ++;
	}
	
	/// <summary>
	/// Moves only while touching something, drifting BounceX sideways and Speed toward negative z
	/// each second.
	/// </summary>
	private void OnCollisionStay(Collision collis)
	{
		transform.Translate(new Vector3(BounceX * Time.deltaTime, 0, -Speed * Time.deltaTime), Space.World);
		
		if (transform.position.z < -20)
		{
			Destroy(gameObject);
		}
	}
	
	private void OnCollisionEnter(Collision collis)
	{
		// Any contact but the ground counts as a wall and flips the direction.
		if (collis.gameObject.tag != "Ground")
		{
			BounceX *= -1;
			audio.PlayOneShot(BounceSFX);
		}
	}
}
