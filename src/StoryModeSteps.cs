/*
 * Builds the fixed story script as a list of small dictionaries. Each one holds a step type, a
 * delay and a parameter, all stored as strings under "@type", "@delay" and "@params". The list
 * keeps insertion order, running from a Speach and single named spawns between logs, through toy
 * obstacles, to random spawns and obstacles, a Trex, and a closing Dance and EndGame. Nothing here
 * parses the values, so the reader of the list must convert delays and numeric params itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class StoryModeSteps
{
	/// <summary>
	/// Steps lives on the instance, so a second GetList call on the same object appends the whole
	/// sequence again after the first.
	/// </summary>
	private List<Dictionary<object,object>> Steps = new List<Dictionary<object,object>>();
	
	/// <summary>
	/// Builds an entry without adding it to Steps. The keys are strings stored as objects, so
	/// lookups must use the same "@" strings.
	/// </summary>
	private Dictionary<object,object> AddEntry(string type, string delay, string param)
	{
		Dictionary<object,object> entry = new Dictionary<object,object>();
		
		entry.Add("@type", type);
		entry.Add("@delay", delay);
		entry.Add("@params", param);
		
		return entry;
	}
	
	/// <summary>
	/// Appends 72 entries to Steps and returns that same list object, so changes the caller makes
	/// also show up in the field.
	/// </summary>
	public List<Dictionary<object,object>> GetList()
	{
		//first line
		Steps.Add(AddEntry("Speach", "2", "0"));
		Steps.Add(AddEntry("Spawn", "6", "Tricera"));
		Steps.Add(AddEntry("Obstacle", "5", "Log"));
		Steps.Add(AddEntry("Obstacle", "5", "Log"));
		
		//Second
		Steps.Add(AddEntry("Spawn", "6", "Stego"));
		Steps.Add(AddEntry("Obstacle", "5", "Log"));
		Steps.Add(AddEntry("Obstacle", "5", "Log"));
		Steps.Add(AddEntry("Speach", "1", "2"));
		
		//Third
		Steps.Add(AddEntry("Spawn", "6", "Edmonto"));
		Steps.Add(AddEntry("Obstacle", "5", "Log"));
		Steps.Add(AddEntry("Obstacle", "5", "Log"));
		Steps.Add(AddEntry("Spawn", "6", "Brachio"));
		Steps.Add(AddEntry("Speach", "1", "1"));
		Steps.Add(AddEntry("Obstacle", "5", "Log"));
		Steps.Add(AddEntry("Obstacle", "5", "Log"));
		Steps.Add(AddEntry("Spawn", "6", "Quatzal"));
		Steps.Add(AddEntry("Speach", "1", "3"));
		
		//Fourthe
		Steps.Add(AddEntry("Obstacle", "5", "Log"));
		Steps.Add(AddEntry("Obstacle", "5", "Log"));
		Steps.Add(AddEntry("Spawn", "6", "Brachio"));
		Steps.Add(AddEntry("Obstacle", "5", "Log"));
		Steps.Add(AddEntry("Obstacle", "5", "Log"));
		Steps.Add(AddEntry("Spawn", "6", "Pachy"));
		Steps.Add(AddEntry("Speach", "1", "4"));
		
		//fifth line
		Steps.Add(AddEntry("Obstacle", "5", "Log"));
		Steps.Add(AddEntry("Obstacle", "5", "Log"));
		Steps.Add(AddEntry("Spawn", "6", "Edmonto"));
		Steps.Add(AddEntry("Obstacle", "5", "Log"));
		Steps.Add(AddEntry("Obstacle", "5", "Log"));
		Steps.Add(AddEntry("Spawn", "6", "Raptor"));
		Steps.Add(AddEntry("Speach", "1", "5"));
		
		//Sixth line
		Steps.Add(AddEntry("Obstacle", "5", "Log"));
		Steps.Add(AddEntry("Obstacle", "5", "Log"));
		Steps.Add(AddEntry("Spawn", "6", "Stego"));
		Steps.Add(AddEntry("Obstacle", "5", "Log"));
		Steps.Add(AddEntry("Obstacle", "5", "Log"));
		Steps.Add(AddEntry("Obstacle", "5", "Ball"));
		Steps.Add(AddEntry("Obstacle", "5", "Basketball"));
		Steps.Add(AddEntry("Speach", "1", "6"));
		
		//Seventh line
		Steps.Add(AddEntry("Obstacle", "5", "Soccerball"));
		Steps.Add(AddEntry("Obstacle", "5", "Truck"));
		Steps.Add(AddEntry("Spawn", "6", "Random"));
		Steps.Add(AddEntry("Obstacle", "5", "Random"));
		Steps.Add(AddEntry("Obstacle", "5", "Random"));
		Steps.Add(AddEntry("Spawn", "6", "Random"));
		Steps.Add(AddEntry("Obstacle", "4", "Random"));
		Steps.Add(AddEntry("Obstacle", "4", "Random"));
		Steps.Add(AddEntry("Obstacle", "4", "Random"));
		Steps.Add(AddEntry("Obstacle", "4", "Random"));
		Steps.Add(AddEntry("Spawn", "6", "Random"));
		Steps.Add(AddEntry("Obstacle", "4", "Random"));
		Steps.Add(AddEntry("Obstacle", "4", "Random"));
		Steps.Add(AddEntry("Obstacle", "4", "Random"));
		Steps.Add(AddEntry("Obstacle", "4", "Random"));
		Steps.Add(AddEntry("Spawn", "6", "Random"));
		Steps.Add(AddEntry("Obstacle", "4", "Random"));
		Steps.Add(AddEntry("Obstacle", "4", "Random"));
		Steps.Add(AddEntry("Obstacle", "4", "Random"));
		Steps.Add(AddEntry("Obstacle", "4", "Random"));
		Steps.Add(AddEntry("Spawn", "6", "Random"));
		Steps.Add(AddEntry("Obstacle", "4", "Random"));
		Steps.Add(AddEntry("Obstacle", "4", "Random"));
		Steps.Add(AddEntry("Obstacle", "4", "Random"));
		Steps.Add(AddEntry("Obstacle", "4", "Random"));
		// Wait entries carry "d" as their param. The Trex spawn that follows has the longest spawn
		// delay, "15".
		Steps.Add(AddEntry("Wait", "5", "d"));
		Steps.Add(AddEntry("Spawn", "15", "Trex"));
		Steps.Add(AddEntry("Speach", "2", "8"));
		
		//Final line
		Steps.Add(AddEntry("Wait", "30", "d"));
		Steps.Add(AddEntry("Obstacle", "5", "Sock"));
		Steps.Add(AddEntry("Speach", "7", "9"));
		Steps.Add(AddEntry("Dance", "10", "9"));
		// EndGame is the last entry and the only one with an empty param.
		Steps.Add(AddEntry("EndGame", "15", ""));
		
		return Steps;
	}
}
