/*
 * While its z is above -15, the sock slides along local x at Speed units per second.
 */
using UnityEngine;

public class SockScript : MonoBehaviour {

	public float Speed = 5;
	
	void Update ()
	{
		if (transform.position.z > -15)
		{
			transform.Translate(Speed * Time.deltaTime, 0, 0);
		}
	}
}
