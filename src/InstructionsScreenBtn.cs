using UnityEngine;

public class InstructionsScreenBtn : SimpleButton
{
    //The Tutorial Screen
    public TutorialManager TutorialScreen;
    //When instructions button is clicked
    public override void HandleTouchHit()
    {
        base.HandleTouchHit();
        TutorialScreen.TurnOnScreen();
    }

}
