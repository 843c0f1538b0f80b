/*
 * Moves an active dino toward negative z at Speed units a second and deactivates it past z -50 so
 * DinoCreator can reuse it; touching ground plays a stomp.
 */
using UnityEngine;

public class DinoMovement : MonoBehaviour {
	
	public bool MiniMode;
	public AudioClip DinoStomp;
	
	public float Speed = 0.5f;
	public float animationSpeed = 1.0f;
	
	// Use this for initialization
	void Start () {
		
		foreach (AnimationState state in animation) {
            state.speed = animationSpeed;
        }
		
	}
	
	public void HandleUpdate(){
		
		if(!gameObject.active) return;
		
		float MoveSpeed=Speed*Time.deltaTime;
		
		this.transform.Translate(0,0,-MoveSpeed);
		
		if(this.transform.position.z< -50)
		{
			this.gameObject.SetActiveRecursively(false);
		}
		
	}
	
	void  OnCollisionEnter ( Collision collis  ){
		
		if(collis.gameObject.tag == "Ground")
		{
			audio.PlayOneShot(DinoStomp);
		}
		
	}
	
}
