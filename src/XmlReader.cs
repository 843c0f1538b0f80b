using UnityEngine;
using System.Collections.Generic;

public class XmlReader : MonoBehaviour {
	
	/// <summary>
	/// The story steps, each with the "@type", "@delay" and "@params" keys that GameManager reads.
	/// </summary>
	public List<Dictionary<object,object>> LoadXml()
	{
		
		return new StoryModeSteps().GetList();
		
	}
}
