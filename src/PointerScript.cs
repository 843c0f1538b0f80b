/*
 * Keeps a pointer at one of four spots near where it started, and hides itself on startup;
 * MovePointer picks a spot by index 0 to 3.
 */
using UnityEngine;

public class PointerScript : MonoBehaviour
{
	private Vector3 Pos;
	
	private Vector3 DistancePos;
	
	private Vector3 ExitPos;
	
	private Vector3 PausePos;
	// Use this for initialization
	void Start()
	{
		Pos = transform.position;
		DistancePos = transform.position;
		ExitPos = transform.position;
		PausePos = transform.position;
		
		// Spot 1 is 0.8 right of start, spot 2 is 0.97 right, and spot 3 is 0.97 right and 0.1
		// down.
		DistancePos.x = transform.position.x + 0.8f;
		ExitPos.x = transform.position.x + 0.97f;
		PausePos.x = transform.position.x + 0.97f;
		PausePos.y = transform.position.y - 0.1f;
		
		gameObject.SetActiveRecursively(false);
	}
	
	public void MovePointer(int num)
	{
		switch (num)
		{
		case 0:
			transform.position = Pos;
			break;
		case 1:
			transform.position = DistancePos;
			break;
		case 2:
			transform.position = ExitPos;
			break;
		case 3:
			transform.position = PausePos;
			break;
		}
	}
}
