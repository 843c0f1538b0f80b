/*
 * Button that hides CurrentScene if one is set, then opens an external games page only when no
 * clip is playing and the network is reachable.
 */
using UnityEngine;

public class MoreGamesButton : SimpleButton
{
    public GameObject CurrentScene;
    public override void HandleTouchHit()
    {
        base.HandleTouchHit();

        if (CurrentScene)
        {
            CurrentScene.SetActiveRecursively(false);
        }

        if (!AudioManager.IsPlaying && Application.internetReachability != NetworkReachability.NotReachable)
        {
            Application.OpenURL("http://games.example/mobilegames.html");
        }
    }
}
