/*
 * On touch, this unpauses time, saves through hud, then reloads the testing scene.
 */
using UnityEngine;

public class RetryBtn : SimpleButton
{
	public HudManager hud;
	
	public override void HandleTouchHit()
	{
		base.HandleTouchHit();
		Time.timeScale = 1;
		hud.SaveGame();
		Application.LoadLevel("testing");
	}
}
