/*
 * Creates obstacle copies at the creator's z, either on its own timer in auto mode or by name from
 * scripted steps. Each T-rex wave calls DecreaseDelay to shorten the gap between automatic spawns,
 * down to 1 second.
 */
using UnityEngine;

public class ObjectCreator : MonoBehaviour {
	
	public float StartDelay = 1f;
	private float mTimer;
	private float Delay;
	
	public GameObject ball;
	public GameObject log;
	public GameObject truck;
	public GameObject basketball;
	public GameObject soccerball;
	public GameObject sock;
	
	// Use this for initialization
	void Start () {
		
		this.Delay = StartDelay;
		
	}
	
	public void HandleUpdate () {
		
		if(MenuVariables.AutoGenerate)
		{
			
			mTimer+= Time.deltaTime;
		
			if(mTimer >= Delay)
			{
				
				SpawnObj();
				
				mTimer = 0;
				
			}
		
		}
		
		
		
	}
	
	public void DecreaseDelay()
	{
		// With a StartDelay of 7 the gap goes 7, 5, 3, 1 and then stays at 1.
		Delay-=2;
		
		if(Delay<1)
		{
			Delay = 1;
		}
		
	}
	
	public void SpawnByName(string ObjectName)
	{
		
		switch(ObjectName)
		{
		case "Ball":
			
			SpawnObstacle(this.ball);
			
			break;
		case "Log":
			
			SpawnObstacle(this.log);
			
			break;
		case "Truck":
			
			SpawnObstacle(this.truck);
			
			break;
		case "Basketball":
			
			SpawnObstacle(this.basketball);
			
			break;
		case "Soccerball":
			
			SpawnObstacle(this.soccerball);
			
			break;
		case "Sock":
			
			SpawnSock();
			
			break;
		
			
		case "Random":
			
			SpawnObj();
			
			break;
			
		}
		
	}
	
	private void SpawnObj()
	{
		
		// Values 0 to 4 pick one of five obstacles; the sock is spawned only by name.
		int random = Mathf.FloorToInt(Random.value * 5);
		
		switch(random)
		{
			case 0:
				SpawnObstacle(this.ball);

				break;
			case 1:
				SpawnObstacle(this.log);
				
				break;
			case 2:
				SpawnObstacle(this.truck);
				
				break;	
			case 3:
				SpawnObstacle(this.basketball);
				break;	
			case 4:
				SpawnObstacle(this.soccerball);
				break;
			
		}
		
	}
	
	public void SpawnSock()
	{
		
		Vector3 sPos = this.sock.transform.position;
		
		// Keeps the sock prefab's own x and height, taking only z from the creator.
		Instantiate(this.sock, new Vector3(sPos.x, sPos.y, this.transform.position.z), this.sock.transform.rotation);
		
	}
	
	private void SpawnObstacle(GameObject obj)
	{
		
		// x spans -3 to 3: a random 0.5 gives 1.5, and a side pick of 0 makes it -1.5.
		float RandomSide = Random.value *3;
		float TempSide = Mathf.Floor(Random.value *2);
		
		
		if(TempSide == 0)
		{
			TempSide = -1;
		}else{
			TempSide = 1;
		}
		
		// Counted at spawn, not when the player actually passes it.
		MenuVariables.ToysDodged++;
		
		Vector3 objectPos = this.transform.position;
		objectPos.x = RandomSide * TempSide;
		
		objectPos.y = obj.transform.position.y;
		
		Instantiate(obj,objectPos, obj.transform.rotation);
		
		
	}
	
}
