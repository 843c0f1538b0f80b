using UnityEngine;

public class PauseBtn : SimpleButton
{
    //The Game Manager
    public GameManager gameManager;
    //The pause screen
    public GameObject PauseMenu;
    //AudioManager script
    public AudioManager AudManager;

    //When Pause button is clicked
    public override void HandleTouchHit()
    {
        base.HandleTouchHit();
        // The exit sound is skipped during a voice clip, but pausing still happens.
        AudManager.PlayAudio(AudioName.Exit);
        //Change game mode to paused
        gameManager.SwitchState(GameManager.GameState.Paused);
        //Turn on Pause screen
        PauseMenu.SetActiveRecursively(true);
    }
}
