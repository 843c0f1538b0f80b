/*
 * Controls the player: keyboard arrows, or a single mouse or touch press, steer left and right and
 * start jumps through the rigidbody's velocity. GameManager calls HandleUpdate on each playing
 * frame. It runs the win state machine, whose Idle state reads input, then the jump state machine,
 * then counts frames for the hit cooldown. Collisions with anything but ground, "Blast" or "Foily"
 * objects cost energy through HudManager. Once the HUD reports death, input stops and the death
 * animation plays once.
 */
using UnityEngine;

public class Movement : MonoBehaviour {
	
	public float Speed = 0.02f;
	public float animationSpeed = 1.0f;
	
	public InputTouchManager InputManager;
	public HudManager Hud;
	public AudioManager AudioMan;
	

	public GameObject PlayerSprite;
	public ParticleSystem Particles;
	
	private Vector2 StartPosition;
	private Vector3 Direction;
	
	private int JumpState = 0;
	
	private int CollisionTimer;
	/// <summary>
	/// Measured in HandleUpdate calls, so after a hit further hits are ignored for 30 frames.
	/// </summary>
	private int CollisionDelay = 30;
	
	private float startY;
	private float CenterX;
	
	private int DeathInt;
	
	private WinState PlayerWinState;
	
	private bool IsDown;

	// Use this for initialization
	void Start () {
	
		
		this.Particles.Pause();
		
		// A landing is detected when the player falls back to this height.
		startY = this.transform.position.y;
		
		Input.multiTouchEnabled = false;

		// Integer division: a 1023 pixel wide screen gives 511.
		CenterX = Screen.width/2;
		
		PlayerSprite.animation["idle"].speed = this.animationSpeed;
		PlayerSprite.animation["hit"].speed = 1;
		PlayerSprite.animation["jump"].speed = 0.15f;
		
		PlayerSprite.animation["death"].speed = 0.15f;
		
	}
	
	public void HandleUpdate(){
		
		this.HandleWinAnimation();
		
		this.HandleJump();
		
		CollisionTimer++;
		
	}
	
	private void HandleDeath()
	{
		switch(this.DeathInt)
		{
		// DeathInt moves past 0 so the death animation starts only once.
		case 0:
			PlayerSprite.animation.Play("death");
			this.DeathInt++;
			break;
		}
	}
	
	public void ToggleAnimation(bool toggle)
	{
		
		if(toggle)
		{
			this.PlayerSprite.animation.Play();
		}else{
			this.PlayerSprite.animation.Stop();
		}
		
	}
	
	private void UpdatePlayer(){
		
		if(!Hud.IsDead)
		{
			
		if(Input.GetKey(KeyCode.UpArrow) ||Input.GetKey(KeyCode.LeftArrow) ||Input.GetKey(KeyCode.RightArrow))
		{
			
			if(!IsDown)
			{
				StartPosition = Vector2.zero;
				IsDown = true;
			}
			
		}else if(Input.GetKeyUp(KeyCode.UpArrow) ||Input.GetKeyUp(KeyCode.LeftArrow) ||Input.GetKeyUp(KeyCode.RightArrow))
		{
			
			PlayerSprite.transform.rotation = Quaternion.identity;
			IsDown = false;
			
		}
			
		if(Input.GetMouseButtonDown(0))
		{
			
			if(!IsDown)
			{
				StartPosition = Input.mousePosition;
				IsDown = true;
			}
			
			
		}else if(Input.GetMouseButtonUp(0))
		{
	
			PlayerSprite.transform.rotation = Quaternion.identity;
			IsDown = false;
			
		}
		
		// While a press lasts, the current pointer position is fed in every frame, so holding
		// keeps steering.
		if(IsDown)
		{
			
			this.HandeMovement(Input.mousePosition);
			
		}
	
		if(!PlayerSprite.animation.isPlaying)
		{
			PlayerSprite.animation.Play("idle");
		}
		
		}else{
			
			this.HandleDeath();
			
		}
		
	}
	
	private void HandeMovement(Vector3 TouchPosition)
	{
		
		// Presses in a 200 by 90 pixel region at the top right corner, shifted by FlashManager's
		// padding, move nothing.
		if((TouchPosition.x + FlashManager.PADDING_X) > Screen.width-200 && (TouchPosition.y + FlashManager.PADDING_Y) > Screen.height-90)
		{
			
			return;
			
		}
		
		if(Input.GetKey(KeyCode.UpArrow) ||Input.GetKey(KeyCode.LeftArrow) ||Input.GetKey(KeyCode.RightArrow))
		{
			
			// Keys act only on the ground; in mid-jump they just straighten the sprite.
			if(JumpState == 0)
			{
			
			if(Input.GetKey(KeyCode.UpArrow))
			{
				JumpState = 1;
				AudioMan.PlayAudio(AudioName.JumpSfx);
				PlayerSprite.animation.Play("jump");
				PlayerSprite.transform.rotation = Quaternion.identity;
			}
				
			if(Input.GetKey(KeyCode.LeftArrow))
			{
				this.rigidbody.velocity = new Vector3(-this.Speed,this.rigidbody.velocity.y,0);		
				
				PlayerSprite.transform.rotation = Quaternion.AngleAxis(-30,new Vector3(0,10,0));
				
			}else if(Input.GetKey(KeyCode.RightArrow))
			{
				this.rigidbody.velocity = new Vector3(this.Speed,this.rigidbody.velocity.y ,0);
				
				PlayerSprite.transform.rotation = Quaternion.AngleAxis(30,new Vector3(0,10,0));
				
			}
			
			
			
			}else{
				
				PlayerSprite.transform.rotation = Quaternion.identity;
				
			}
			
			// Returns so the pointer position is not also read as a steer or a jump.
			return;
		}
		
		if(JumpState == 0)
		{
			
			
			// An upward drag of 20 pixels or more from the press point starts a jump; otherwise
			// the side of screen center chooses the direction, keeping vertical velocity.
			if(TouchPosition.y >= StartPosition.y + 20)
			{
				JumpState = 1;
				AudioMan.PlayAudio(AudioName.JumpSfx);
				PlayerSprite.animation.Play("jump");
				 PlayerSprite.transform.rotation = Quaternion.identity;
			}
			else if(CenterX>TouchPosition.x)
			{
				
				this.rigidbody.velocity = new Vector3(-this.Speed,this.rigidbody.velocity.y,0);		
				
				PlayerSprite.transform.rotation = Quaternion.AngleAxis(-30,new Vector3(0,10,0));
				
			}else if(CenterX<TouchPosition.x)
			{
				this.rigidbody.velocity = new Vector3(this.Speed,this.rigidbody.velocity.y ,0);
				
				PlayerSprite.transform.rotation = Quaternion.AngleAxis(30,new Vector3(0,10,0));
				
			}else{
		
				PlayerSprite.transform.rotation = Quaternion.identity;
			
			}
			
			
		}
		
	}
	
	public void PlayAnimation(){
		
		// Called for the scripted dance step; once the win sequence leaves Idle, player input is
		// no longer read.
		PlayerWinState = WinState.Start;
		
	}
	
	private void HandleJump(){
		
		switch(JumpState)
		{		
		case 1:
			// Holds upward velocity 3 with no sideways motion every frame until above y 1; state 2
			// then waits for the fall back to startY.
			this.rigidbody.velocity = new Vector3(0,3,0);
			
			if(this.transform.position.y > 1)
			{
				JumpState = 2;
			}
			
			break;
			
		case 2:
			
			if(this.transform.position.y <= startY)
			{
				JumpState = 0;
				// A held press now needs y 1020 to count as an upward drag, so on most screens the
				// player must release and press again to jump.
				StartPosition.y = 1000;
			}
			break;
			
		}
		
	}
	
	private void HandleWinAnimation()
	{
		
		switch(PlayerWinState)
		{
		
			case WinState.Idle:
				
				this.UpdatePlayer();
				
				break;
				
			case WinState.Start:
				
				// Upright first, so a lean left (y 330) does not pass the check below at once.
				PlayerSprite.transform.rotation = Quaternion.identity;
				PlayerWinState = WinState.TurniN;
			
				break;
				
			case WinState.TurniN:
				
				// At 200 degrees a second the half turn takes about 0.9 seconds, and the angle is
				// then snapped to exactly 180.
				PlayerSprite.transform.Rotate(new Vector3(0,200,0) * Time.deltaTime);
				
				if(PlayerSprite.transform.eulerAngles.y>=180)
				{
					PlayerSprite.transform.eulerAngles = new Vector3(0,180,0);
					PlayerWinState = WinState.Play;
				}
				
				break;
				
			case WinState.Play:
				
				PlayerSprite.animation.Play("dance");
				// Hold does nothing, so the dance is the final state.
				PlayerWinState= WinState.Hold;
				
				break;
				
			case WinState.Hold:
				
				break;
				
		}
		
	}
	
	
	void  OnCollisionEnter ( Collision collis  ){
		
		if(!Hud.IsDead)
		{
		// The cooldown keeps one impact from costing energy more than once; ground, "Blast" and
		// "Foily" objects never count as hits.
		if(CollisionTimer>=CollisionDelay && collis.gameObject.tag != "Ground" && collis.gameObject.tag != "Blast" && collis.gameObject.tag != "Foily")
		{
			
			
			PlayerSprite.animation.Play("hit");
			Hud.ReduceEnergy(2.0f);
			
			Particles.Play();
			
			CollisionTimer=0;
			AudioMan.PlayAudio(AudioName.HitSfx);
		}
		
		if(collis.gameObject.tag == "Ground")
		{
			// Touching ground returns the sprite to idle, even during the cooldown.
			PlayerSprite.animation.Play("idle");
		}
		
		}
		
	}
	
}
