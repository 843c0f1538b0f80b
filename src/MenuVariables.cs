/*
 * Keeps run statistics and the scripted step list in static fields shared by every scene. Awake
 * loads the counters from PlayerPrefs, and the update methods write them back. Only the first
 * instance survives scene loads, and that instance also reads the steps through its XmlReader.
 */
using UnityEngine;
using System.Collections.Generic;

public class MenuVariables : MonoBehaviour {
	
	public static int TotalDistance;
	public static int MaxDistance;
	
	public static int DinosDodged;
	public static int ToysDodged;
	public static int TrexsDodged;
	
	public static int AdventureComplete;
	
	
	public static bool AutoGenerate = true;
	public static bool Created;
	
	public static List<Dictionary<object,object>> Steps;
	public XmlReader Reader;
	
	// Use this for initialization
	void Start () {
		
		if(!Created)
		{
		
			DontDestroyOnLoad(gameObject);
			Created = true;
			
			Steps = this.Reader.LoadXml();
			
		}else{
			
			Destroy(this.gameObject);
			
		}
		
		
	}
	
	void  Awake (){
		
		// Awake runs for a duplicate too, reloading the statics from PlayerPrefs before its Start
		// destroys it, so unsaved counts give way to stored ones; missing keys read as 0.
		DontDestroyOnLoad (this);
		
		MenuVariables.TotalDistance = PlayerPrefs.GetInt("TotalDistance");
		MenuVariables.MaxDistance = PlayerPrefs.GetInt("MaxDistance");
		
		MenuVariables.TrexsDodged = PlayerPrefs.GetInt("TrexsDodged");
		MenuVariables.DinosDodged = PlayerPrefs.GetInt("DinosDodged");
		MenuVariables.ToysDodged = PlayerPrefs.GetInt("ToysDodged");
		
		MenuVariables.AdventureComplete = PlayerPrefs.GetInt("AdventureComplete");
		
	}
	
	public void UpdateTotalDistance(float distance)
	{
		
		MenuVariables.TotalDistance+=(int)distance;
		PlayerPrefs.SetInt("TotalDistance",MenuVariables.TotalDistance);
		
	}
	
	public void UpdateTotalMax(float distance)
	{
		
		// Overwrites without comparing; HudManager checks the old maximum first.
		MenuVariables.MaxDistance=(int)distance;
		PlayerPrefs.SetInt("MaxDistance",MenuVariables.MaxDistance);
		
	}
	
	public void UpdateStats(){
		
		PlayerPrefs.SetInt("DinosDodged",MenuVariables.DinosDodged);
		PlayerPrefs.SetInt("ToysDodged",MenuVariables.ToysDodged);
		PlayerPrefs.SetInt("TrexsDodged",MenuVariables.TrexsDodged);
		PlayerPrefs.SetInt("AdventureComplete",MenuVariables.AdventureComplete);
		
	}
}
