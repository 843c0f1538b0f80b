using UnityEngine;

public class PopUpBtnScript : SimpleButton
{
    //When a Pop up button is clicked
    public override void HandleTouchHit()
    {
        base.HandleTouchHit();
        // The popup stays open while a voice clip plays.
        if (!AudioManager.IsPlaying)
        {
            //Hide the Popup screen
            gameObject.SetActiveRecursively(false);
        }
    }
}
