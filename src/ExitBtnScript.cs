using UnityEngine;

public class ExitBtnScript : SimpleButton
{
    //The Hud Manager script
    public HudManager Hud;
    //When Exit button is clicked
    public override void HandleTouchHit()
    {
        base.HandleTouchHit();
        Hud.ExitGame();
    }
}
