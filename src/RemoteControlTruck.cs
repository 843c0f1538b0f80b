using UnityEngine;

public class RemoteControlTruck : MonoBehaviour
{
	public float StartSpeed = 2.0f;
	private float Speed;
	private Vector3 RotPos;
	private float RotationSpeed;
	
	// Use this for initialization
	void Start()
	{
		Speed = StartSpeed;
		SetRotPos();
		RotPos.z = transform.position.z;
	}
	
	/// <summary>
	/// Sets the pivot 2 units toward the centre line and turns toward it. At exactly x = 0 neither
	/// branch runs and the previous pivot and rotation speed are kept.
	/// </summary>
	private void SetRotPos()
	{
		if (transform.position.x < 0)
		{
			RotPos.x = transform.position.x + 2;
			RotationSpeed = -90f;
		}
		else if (transform.position.x > 0)
		{
			RotPos.x = transform.position.x - 2;
			RotationSpeed = 90f;
		}
	}
	
	/// <summary>
	/// Each call adds 4 to Speed and 20 to the size of RotationSpeed, keeping its sign, so the turn
	/// grows faster on either side.
	/// </summary>
	public void IncreaseSpeed()
	{
		Speed += 4;
		RotationSpeed += RotationSpeed < 0 ? -20 : 20;
	}
	
	/// <summary>
	/// Touching ground again recomputes the pivot from the current x, but RotPos.z is kept.
	/// </summary>
	private void OnCollisionEnter(Collision collis)
	{
		if (collis.gameObject.tag == "Ground")
		{
			SetRotPos();
		}
	}
	
	/// <summary>
	/// Movement only happens while the truck rests on ground; in the air it keeps no forward motion
	/// of its own.
	/// </summary>
	private void OnCollisionStay(Collision collis)
	{
		if (collis.gameObject.tag == "Ground")
		{
			transform.Translate(0, 0, -Speed * Time.deltaTime, Space.World);
			// The pivot drifts back at 2 units per second, independent of Speed.
			RotPos.z -= (2 * Time.deltaTime);
			transform.RotateAround(RotPos, Vector3.up, RotationSpeed * Time.deltaTime);
			
			if (transform.position.z <= -20)
			{
				Destroy(gameObject);
			}
		}	
	}
}
