using UnityEngine;

public class MenuButtonScript : SimpleButton
{
    //Which Screen to Hide
    public GameObject CurrentScreen;
    //Which Screen to Show
    public GameObject NextScreen;
    //AudioManager
    public AudioManager AudManager;

    //When Button is clicked
    public override void HandleTouchHit()
    {
        base.HandleTouchHit();


        //If the screen exists, show it
        if (NextScreen)
        {
            // The next screen is shown before the current one is hidden; either may be unset.
            NextScreen.SetActiveRecursively(true);
        }

        //If the screen exists, hide it
        if (CurrentScreen)
        {
            CurrentScreen.SetActiveRecursively(false);
        }

        // Stops the clip, but IsPlaying stays set until its timer runs out.
        if (AudManager)
        {
            AudManager.StopAudio();
        }
    }
}
