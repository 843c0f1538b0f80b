/*
 * Keeps three trees cycling past the spawner. It places them 20 units apart along z at startup and
 * moves each through TreeMoveScript on every HandleUpdate. Once a tree passes below z -19, it is
 * stood up and returned to the spawner's position.
 */
using UnityEngine;
using System.Collections.Generic;

public class TreeSpawner : MonoBehaviour
{
	private List<GameObject> Trees = new List<GameObject>();
	public GameObject TreeObject;
	public float Padding;
	
	// Use this for initialization
	void Start()
	{
		for (int i = 0; i < 3; i++)
		{
			// Example: with spawner z 40 and Padding 2, trees start at z 42, 62 and 82. Recycled
			// trees skip the Padding.
			GameObject newtree = Instantiate(TreeObject, new Vector3(transform.position.x, TreeObject.transform.position.y, transform.position.z + (i * 20) + Padding), TreeObject.transform.rotation) as GameObject;
			Trees.Add(newtree);
		}
	}
	
	public void HandleUpdate()
	{
		for (int i = 0; i < Trees.Count; i++)
		{
			Trees[i].GetComponent<TreeMoveScript>().HandleUpdate();
			
			if (Trees[i].transform.position.z < -19)
			{
				Trees[i].GetComponent<TreeMoveScript>().Reset();
				Trees[i].transform.position = new Vector3(transform.position.x, Trees[i].transform.position.y, transform.position.z);
			}
		}
	}
}
