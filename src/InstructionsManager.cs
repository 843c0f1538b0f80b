using UnityEngine;

public class InstructionsManager : MonoBehaviour {
	
	public Texture[] instructions;
	// Use this for initialization
	void Start () {
		
		this.GotoPage(0);
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	public void GotoPage(int page)
	{
		
		// Negative pages are not checked and would throw.
		if(page <  instructions.Length)
		{
			
			renderer.material.SetTexture("_MainTex", instructions[page]);
			
		}
		
	}
}
