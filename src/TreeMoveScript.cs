/*
 * Each HandleUpdate moves a tree by Speed per second in local space. After a non-Ground collision
 * it tips sideways, away from x 0, until it leaves the upright range; Reset stands it up again.
 */
using UnityEngine;

public class TreeMoveScript : MonoBehaviour
{
	public bool IsCollision = true;
	public Vector3 Speed = new Vector3(0, 0, -20);
	private bool IsHit = false;
	
	private int treerot = 2;
	
	// Use this for initialization
	void Start()
	{
	}

	public void HandleUpdate()
	{
		Vector3 moveVector = Speed * Time.deltaTime;
				
		transform.Translate(moveVector);
		
		if (IsHit)
		{
			// eulerAngles.z lies within 0 to 360, so this holds within 90 degrees of upright. The
			// tree turns a fixed 2 degrees per call, not scaled by frame time; at x exactly 0 a
			// hit sets nothing.
			if ((transform.eulerAngles.z > 270 || transform.eulerAngles.z < 90))
			{
				transform.Rotate(new Vector3(0, 0, treerot));
			}
		}
	}
	
	private void OnCollisionEnter(Collision collis)
	{
		if (IsCollision)
		{
			if ( collis.gameObject.tag != "Ground")
			{
				if (transform.position.x < 0)
				{
					treerot = -2;
					IsHit = true;
				}
				
				if (transform.position.x > 0)
				{
					treerot = 2;
					IsHit = true;
				}
			}
		}
	}
	
	public void Reset()
	{
		IsHit = false;
		transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, 0);
	}
}
