/*
 * Spawns and drives a fixed set of dino objects that already sit in the scene, reusing each one by
 * switching it on and off rather than creating copies. GameManager calls HandleUpdate on every
 * playing frame. It first moves every dino through that dino's own movement component, then, in
 * auto mode, activates one when the timer allows and too few are on stage. Every run of five
 * regular spawns is followed by the T-rex, which raises the shared DinoSpeed and shortens the
 * obstacle gap for later waves. Scripted mode reaches the same spawn paths through SpawnByName.
 */
using UnityEngine;

public class DinoCreator : MonoBehaviour {
	
	private int MaxDinos = 5;
	private int DinosSpawned;
	private float mTimer;
	private int CurrentWave;
	
	private int SpawnSide = 1; 
	
	private float DinoSpeed = 20;
	private float StartSpeed = 6;
	
	private int MaxDinoOnStage=1;
	
	private float mDelay = 5;
	
	public GameObject stego;
	public GameObject trex;
	public GameObject edmo;
	public GameObject tricera;
	public GameObject brachio;
	public GameObject raptor;
	public GameObject quatzal;
	public GameObject Pachy;
	
	public ObjectCreator ObjectSpawner;
	
	// Use this for initialization
	void Start () {
		
		DinoSpeed = StartSpeed;
		
	}
	
	public void HandleUpdate()
	{
		
		stego.GetComponent<DinoMovement>().HandleUpdate();
		edmo.GetComponent<DinoMovement>().HandleUpdate();
		tricera.GetComponent<DinoMovement>().HandleUpdate();
		brachio.GetComponent<DinoMovement>().HandleUpdate();
		trex.GetComponent<TrexMovement>().HandleUpdate();
		raptor.GetComponent<RaptorMovement>().HandleUpdate();
		quatzal.GetComponent<QuatMove>().HandleUpdate();
		Pachy.GetComponent<PahyMovement>().HandleUpdate();
		
		if(MenuVariables.AutoGenerate)
		{
			
			mTimer+= Time.deltaTime;
		
			// Counts active objects tagged "Dino", since finished dinos deactivate themselves; a
			// spawn waits for both a free slot and the 5 second timer.
			if(GameObject.FindGameObjectsWithTag("Dino").Length < MaxDinoOnStage && mTimer>= mDelay)
			{
		
				// After five regular spawns the next slot goes to the T-rex, which resets
				// DinosSpawned to 0.
				if(DinosSpawned == MaxDinos)
				{
					SpawnTrex();
				}
				else
				{
				
					SpawnDinos();
				
				}
				mTimer = 0;
			}
		
		}
		
	}
	
	/// <summary>
	/// Names that match no case spawn nothing; "Trex" here also resets the count and raises the
	/// speed, like an automatic T-rex.
	/// </summary>
	public void SpawnByName(string SpawnName)
	{
		
		switch(SpawnName)
		{
		case "Trex":
			
			SpawnTrex();
			
			break;
			
		case "Raptor":
			
			MakeDinos(raptor);
			
			break;
		case "Edmonto":
			
			MakeDinos(edmo);
			
			break;
		case "Tricera":
			
			MakeDinos(tricera);
			
			break;
		case "Brachio":
			
			MakeDinos(brachio);
			
			break;
		case "Stego":
			
			MakeDinos(stego);
			
			break;
		case "Quatzal":
			
			MakeDinos(quatzal);
			
			break;
		case "Pachy":
			
			MakeDinos(Pachy);
			
			break;
			
		case "Random":
			
			SpawnDinos();
			
			break;
			
		}
		
	}
	
	private void SpawnDinos()
	{
		
		// Gives 0 to 6, covering the seven dinos other than the T-rex.
		int randomInt = (int)Mathf.Floor(Random.value * 7);
		
		switch(randomInt)
		{
		case 0:
			
			MakeDinos(stego);
			
			break;
			
		case 1:
			
			MakeDinos(edmo);
			
			break;
			
		case 2:
			MakeDinos(tricera);
			
			break;
		case 3:
			MakeDinos(brachio);
			
			break;
		case 4:
			MakeDinos(raptor);
			
			break;
		case 5:
			
			MakeDinos(quatzal);
			
			break;
			
		case 6:
			
			MakeDinos(Pachy);
			
			break;
		}
		
		
	}
	
	private void IncreaseSpeed()
	{
		
		// Caps the increase at StartSpeed + 5, so from 6 the speed rises by one per T-rex up to 11
		// and then stays there.
		if(DinoSpeed < StartSpeed+5)
		{
			DinoSpeed++;
		}
		
		ObjectSpawner.DecreaseDelay();
		
		CurrentWave++;
		
		// From the sixth T-rex on, up to three dinos may be on stage at once.
		if(CurrentWave>5)
		{
			MaxDinoOnStage=3;
		}
		
	}
	
	private void SetSpeed(GameObject Dino)
	{
		
		// Each kind has its own movement component, matched by reference against the fields;
		// stego, edmo, tricera and brachio share DinoMovement.
		if(Dino.Equals(raptor))
		{
			
			Dino.GetComponent<RaptorMovement>().Speed = DinoSpeed;
			
		}else if(Dino.Equals(quatzal)){
			
			Dino.GetComponent<QuatMove>().Speed = DinoSpeed;
			
		}else if(Dino.Equals(Pachy)){
			
			Dino.GetComponent<PahyMovement>().Speed = DinoSpeed;
			
		}else  if(Dino.Equals(trex)){
			
			Dino.GetComponent<TrexMovement>().Speed=DinoSpeed;
			
		}else{
			
			Dino.GetComponent<DinoMovement>().Speed = DinoSpeed;
			
		}
	}
	
	private void SpawnTrex()
	{
		
		
		// Speed is set before IncreaseSpeed runs, so each T-rex moves at the speed from before its
		// own increase.
		SetSpeed(trex);
		
		Vector3 TrexPos = transform.position;
		// Places the T-rex 50 units further along z than the creator, keeping its own height.
		TrexPos.z+=50;
		TrexPos.y = trex.transform.position.y;
		
		DinosSpawned = 0;
		
		IncreaseSpeed();
		
		MenuVariables.TrexsDodged++;
		
		trex.transform.position = TrexPos;
		trex.SetActiveRecursively(true);
		
	}
	
	private void MakeDinos(GameObject  Dino)
	{
		
		// An active object is still on its run, so another random pick is tried instead.
		if(!Dino.active)
		{
			
		// Mostly 0 or 1; the alternating SpawnSide turns a 1 into x = 1 on one spawn and x = -1 on
		// the next.
		float SpawnPosX = Mathf.Floor(Random.value * 2f);
		
		SetSpeed(Dino);
		
		SpawnPosX*=SpawnSide;
		
		SpawnSide*=-1;
		
		Vector3 DinoPos = this.gameObject.transform.position;
		DinoPos.x = SpawnPosX;
		DinoPos.y = Dino.transform.position.y;
		
		Dino.transform.position = DinoPos;
		
		// Counts toward the five that bring in the T-rex.
		DinosSpawned++;
		
		MenuVariables.DinosDodged++;
		
		Dino.SetActiveRecursively(true);
			
		}else{
			
			SpawnDinos();
			
		}
	}
}
