using UnityEngine;

public class PageBtn : SimpleButton
{
    //The TutorialScreen
    public TutorialManager Tutorial;
    //Which page to turn the page to
    public string Page;
    //When page button is clicked
    public override void HandleTouchHit()
    {
        base.HandleTouchHit();
        Tutorial.ChangePage(Page);
    }
}
