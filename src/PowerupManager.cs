using UnityEngine;

public class PowerupManager : MonoBehaviour
{
    public DinoCreator DinoSpawner;
	// Use this for initialization
	void Start() {}
	
	// Update is called once per frame
	void Update() {}
	
	/// <summary>
	/// Empty body, so calling this has no effect on DinoSpawner or on any spawned object.
	/// </summary>
	public void ActivateMiniMode()
	{
	}
}
