/*
 * Runs the per-frame loop for a level. While playing, it updates the dino and obstacle spawners,
 * the HUD and the player, and keeps backgrounds and tree spawners moving until the player dies or
 * a dance step stops them. In scripted mode, Start turns the entries in MenuVariables.Steps into
 * Step values, and Update fires them one by one on a timer; in auto mode the spawners time
 * themselves. SwitchState pauses or resumes through Time.timeScale.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameManager : MonoBehaviour {
	
	private float mTimer;
	private List<Step> Steps = new List<Step>();
	
	private float mDelay = 5;
	private int CurrentStep;
	private bool IsStoped;
	
	private GameState mGameState;
	
	public ObjectCreator ObjCreator;
	public DinoCreator DinoSpawner;
	public HudManager Hud;
	public AudioManager AudioMan;
	public EnviromentManager Enviroment;
	public Movement Player;
	public TreeSpawner[] TreeGenst;
	
	
	public bool AutoGenerate = true;
	
	public enum GameState {Playing,Paused};
	
	// Use this for initialization
	void Start () {
		
		if(!MenuVariables.AutoGenerate)
		{
			this.GenerateSteps();
		}
		
	}
	
	private void GenerateSteps()
	{
		
		// Each entry must carry "@type", "@delay" and "@params" keys, or the dictionary indexer
		// throws.
		foreach(Dictionary<object,object> obj in MenuVariables.Steps)
		{
			
			this.CreateStep(obj["@type"].ToString(), obj["@delay"].ToString(), obj["@params"].ToString());
			
		}
		
	}
	
	private void CreateStep(string type, string delay, string param)
	{
		
		Step step = new Step();
		
		step.StepType = type;
		// The steps write a decimal delay such as "1.5" with a point, whatever the device's locale.
		step.Delay = float.Parse(delay, System.Globalization.CultureInfo.InvariantCulture);
		step.Params = param;
		
		this.Steps.Add(step);
		
	}
	
	// Update is called once per frame
	void Update () {
	
		switch(mGameState)
		{
			
		case GameState.Playing:
			
			this.DinoSpawner.HandleUpdate();
			this.ObjCreator.HandleUpdate();
			this.Hud.HandleUpdate();
			
			this.Player.HandleUpdate();
			
			if(!Hud.IsDead && !this.IsStoped)
			{
			
				this.Enviroment.HandleUpdate();
				
				foreach(TreeSpawner treeSpawner in this.TreeGenst){
					
					treeSpawner.HandleUpdate();
					
				}
				
			}
			
			if(!MenuVariables.AutoGenerate)
			{
			
				if(CurrentStep < Steps.Count)
				{
				
					mTimer+= Time.deltaTime;
		
					// The first step fires after the initial 5 seconds, and each step's Delay is
					// the wait before the next one: delays 2 and 3 fire steps at 5, 7 and 10
					// seconds.
					if(mTimer>= mDelay)
					{
						
						
						InitiateTask();
						
						mDelay = Steps[CurrentStep].Delay;
						
						mTimer = 0;

						CurrentStep++;
						
					}
					
				}
				
			}
			
			break;
			
		case GameState.Paused:
			
			
			break;
			
			
		}
			
	}
	
	public void SwitchState(GameState state)
	{
		
		this.mGameState = state;
		
		if(state == GameState.Paused)
		{
			
			Time.timeScale = 0;
			
		}else{
			
			Time.timeScale = 1;
			
		}
		
	}
	
	private void InitiateTask()
	{
		
		switch(Steps[CurrentStep].StepType)
		{
		case "Spawn":
			
			DinoSpawner.SpawnByName(Steps[CurrentStep].Params);
			
			break;
		case "Obstacle":
			
			ObjCreator.SpawnByName(Steps[CurrentStep].Params);
			
			break;
			
		case "Speach":
			// The parameter must be an integer string, or int.Parse throws.
			AudioMan.PlayLine(int.Parse(Steps[CurrentStep].Params));
			break;
		case "Dance":
			
			// Stops backgrounds and tree spawners for the rest of the level while the player
			// dances.
			this.IsStoped = true;
			Player.PlayAnimation();
			break;
		case "EndGame":
			Hud.ShowTrophyScreen();
			break;
		}
		
	}
	
	public struct Step{
		
		public float Delay;
		public string StepType;
		public string Params;
		
	}
}
