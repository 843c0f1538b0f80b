/*
 * Writes the totals from MenuVariables into five text meshes once at startup, adding "m" to the
 * two distances. Later changes to those values are not shown.
 */
using UnityEngine;

public class StatsManager : MonoBehaviour {
	
	public GameObject TotalDistanceTxt;
	public GameObject MaxDistanceTxt;
	public GameObject TrexsDodgedTxt;
	public GameObject ToysDodgedTxt;
	public GameObject DinosDodgedTxt;
	
	// Use this for initialization
	void Start () 
	{
		TotalDistanceTxt.GetComponent<TextMesh>().text = MenuVariables.TotalDistance + "m";
		MaxDistanceTxt.GetComponent<TextMesh>().text = MenuVariables.MaxDistance + "m";
		// Adding "" turns the number into a string.
		TrexsDodgedTxt.GetComponent<TextMesh>().text = MenuVariables.TrexsDodged + "";
		ToysDodgedTxt.GetComponent<TextMesh>().text = MenuVariables.ToysDodged + "";
		DinosDodgedTxt.GetComponent<TextMesh>().text = MenuVariables.DinosDodged + "";
	}
}
