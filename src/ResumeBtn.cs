using UnityEngine;

public class ResumeBtn : SimpleButton
{
    //The game Manager
    public GameManager gameManager;
    //The pause Menu
    public GameObject PauseMenu;

    //When Resume button is clicked
    public override void HandleTouchHit()
    {
        base.HandleTouchHit(); 
        //Hide the Pause Screen
        PauseMenu.SetActiveRecursively(false);
        //Switch back to play mode
        gameManager.SwitchState(GameManager.GameState.Playing);
    }
}
