/*
 * Animates a tutorial arrow. In left-right mode it swings 0.25 units either side of its start x.
 * Otherwise it slides along local z at -Speed and snaps back to start once world y climbs 0.5
 * above it.
 */
using UnityEngine;

public class TutorialArrowScript : MonoBehaviour
{
	public bool MoveLeftRight = false;
	public float Speed;
	private Vector3 StartPos;
	
	private float MoveSpeed;
	// Use this for initialization
	void Start()
	{
		StartPos = gameObject.transform.position;
		MoveSpeed = -Speed;
	}
	
	// Update is called once per frame
	void Update()
	{
		if (MoveLeftRight)
		{
			transform.Translate(new Vector3(MoveSpeed * Time.deltaTime, 0));
			
			if (transform.position.x > StartPos.x + 0.25)
			{
				MoveSpeed = -Speed;
			}
			else
			if (transform.position.x < StartPos.x - 0.25)
			{
				MoveSpeed = Speed;
			}
		}
		else
		{
			transform.Translate(new Vector3(0, 0, MoveSpeed * Time.deltaTime));
			
			if (transform.position.y > StartPos.y + 0.5)
			{
				transform.position = StartPos;
			}
		}
	}
}
