/*
 * Moves its object toward negative z at Speed; once it reaches z 0, it charges at double speed
 * with particles and faster animation. Past z -50 it resets to walking and deactivates, so
 * DinoCreator can activate it again.
 */
using UnityEngine;

public class PahyMovement : MonoBehaviour {
	
	private MoveState CurrentState;
	public float Speed;
	
	public ParticleSystem ParticlSys;
	public AudioClip DinoStomp;
	
	
	// Use this for initialization
	void Start () {
		
		
		
	}

	public void HandleUpdate(){
	
		if(!gameObject.active) return;
		
		float MoveSpeed=Speed*Time.deltaTime;
		
		switch(CurrentState)
		{
			
			case MoveState.Walk:
				
				this.transform.Translate(0,0,-MoveSpeed);
				
				if(this.transform.position.z<=0){
				
					CurrentState = MoveState.Wait;
					
				}
				
				break;
				
			// Lasts a single frame, switching the effects on before the charge.
			case MoveState.Wait:
				
				ParticlSys.Play();
				foreach (AnimationState state in animation) {
            		state.speed = 5f;
        		}
				
				CurrentState = MoveState.Charge;
			
				break;
				
			case MoveState.Charge:
				
				this.transform.Translate(0,0,-MoveSpeed*2);
				
				break;
			
		}
		
		if(this.transform.position.z<-50)
		{
			
			// State and effects are reset before deactivation, so the next run starts walking at
			// normal animation speed.
			CurrentState = MoveState.Walk;
			foreach (AnimationState state in animation) {
            	state.speed = 1f;
        	}
			ParticlSys.Stop();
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
