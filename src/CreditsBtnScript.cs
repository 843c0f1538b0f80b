using UnityEngine;

public class CreditsBtnScript : SimpleButton
{
    //Which is the Credits Screen
    public GameObject CreditScreen;
    //When Credits Button is clicked
    public override void HandleTouchHit()
    {
        base.HandleTouchHit();
        // Ignored while a blocking voice clip plays.
        if (!AudioManager.IsPlaying)
        {
            CreditScreen.SetActiveRecursively(true);
        }
    }
}
