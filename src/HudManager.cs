/*
 * Tracks distance and energy for the HUD and runs the death sequence. HandleUpdate, called by
 * GameManager on each playing frame, either advances the distance readout or steps through the
 * states Alive, Begin, Playing and End. ReduceEnergy, called on player hits, is what moves it out
 * of Alive. SaveGame hands the run's distance and counters to the persistent MenuVariables object,
 * which Start finds by its "Variables" tag.
 */
using UnityEngine;

public class HudManager : MonoBehaviour {

	private float DistanceTraveled;
	private float Speed =0.5f;
	
	private Vector3 Scale;
	
	private float CurrentScale = 1.0f;
	
	private FlashManager mFlashManager;
	public GameObject DistanceText;
	public GameObject EnergyBar;
	
	public GameObject FadeIn;
	public GameObject StunParticles;
	public GameObject RetryPopUp;
	public GameObject TrophyScreen;
	
	public AudioManager AudManager;
	
	public bool IsDead;
	private DeathState mDeathState = DeathState.Alive;
	
	private MenuVariables mVariables;
	
	public enum DeathState{
		Alive,
		Begin,
		Playing,
		End
	}
	
	// Use this for initialization
	void Start () {
	
		Scale = EnergyBar.transform.localScale;
		mFlashManager = GameObject.Find("FlashManager").GetComponentInChildren<FlashManager>();
		
		if(GameObject.FindGameObjectsWithTag("Variables").Length>0)
		{
			mVariables = GameObject.FindGameObjectWithTag ("Variables").GetComponent("MenuVariables") as MenuVariables;
		}

	}
	
	
	public void HandleUpdate()
	{
		
		this.DeathAnimation();
		
	}
	
	
	
	public void ReduceEnergy(float reduce)
	{
		
		// Each hit takes 0.1 off the bar's x scale, so a bar starting at 1 empties on about the
		// tenth hit; the 0.01 margin absorbs float rounding that may leave a tiny positive
		// remainder.
		Scale.x-=(0.1f);
		EnergyBar.transform.localScale = Scale;
		
		if(Scale.x<=0.01f)
		{
			Scale.x=0;
			this.IsDead = true;
			this.mDeathState = DeathState.Begin;
			
		}
		
	}
	
	public void ExitGame()
	{
		
		SaveGame();
		
		// Death sets timeScale to 0, so it is restored before the menu loads.
		Time.timeScale = 1;
		Application.LoadLevel("MenuScene");
		
	}
	
	public void ShowTrophyScreen()
	{
		
		// Only the first completion shows the trophy; SaveGame's stats write keeps the flag, and
		// later completions go straight to the menu.
		if(MenuVariables.AdventureComplete==0)
		{
			
			this.TrophyScreen.SetActiveRecursively(true);
			
			AudManager.PlayAudio(AudioName.Reward);
			
			
			MenuVariables.AdventureComplete=1;
			
		}else{
			
			this.ExitGame();
			
		}
		
	}
	
	public void SaveGame()
	{
		
		if(mVariables != null)
		{
			
			mVariables.UpdateTotalDistance(DistanceTraveled);
			
			if(mFlashManager != null)
			{
				
				FlashPointCall PointCall = new FlashPointCall();
				PointCall.Point = (int)this.DistanceTraveled;
				mFlashManager.SendFlashMessage("SetPoints", PointCall);
				
			}
			
			// Compares whole units, so a run must beat the stored maximum by at least its integer
			// part.
			if(MenuVariables.MaxDistance < Mathf.Floor(DistanceTraveled))
			{	
				
				mVariables.UpdateTotalMax(DistanceTraveled);
				
			}
			
			mVariables.UpdateStats();
			
		}
		
	}
	
	public void DeathAnimation()
	{
		
		switch(mDeathState)
		{
			
		case DeathState.Alive:
			
			DistanceTraveled+=(Speed*Time.deltaTime);
				
			TextMesh tex = DistanceText.GetComponent("TextMesh") as TextMesh;
			// Distance grows by 0.5 a second, and the digits are spaced out: 12 shows as "1 2 ".
			tex.text= FormatString(Mathf.FloorToInt(DistanceTraveled).ToString());
			
			break;
			
		case DeathState.Begin:
			
			this.StunParticles.SetActiveRecursively(true);
			this.FadeIn.SetActiveRecursively(true);
			mDeathState = DeathState.Playing;
			
			break;
			
		case DeathState.Playing:
			
			// Shrinks from 1 by 0.2 a second, reaching 0.33 after about 3.4 seconds.
			CurrentScale-=0.2f*Time.deltaTime;
		
			FadeIn.transform.localScale = new Vector3(CurrentScale,CurrentScale,1);
			
			if(CurrentScale<=0.33f)
			{
				RetryPopUp.SetActive(true);
				AudManager.PlayAudio(AudioName.Retry);
				Time.timeScale = 0;
				// End matches no case, so the sequence then stays idle until the retry pop-up is
				// used.
				mDeathState = DeathState.End;
			}
			
			break;
		}
		
		
	}
	
	string FormatString(string disString)
	{
		
		string fin = string.Empty;
		
		for(int x = 0; x < disString.Length; x++)
		{
			
			fin += disString[x] + " ";
			
		}
		
		return fin;
	}
	
}
