/*
 * Loads the named scene on touch, but only when the name is non-empty and Unity reports that the
 * scene can be loaded.
 */
using UnityEngine;

public class SceneButton : SimpleButton
{
    public string TargetSceneID;
	#region Overridden Methods	
    public override void HandleTouchHit()
    {
        base.HandleTouchHit();
        if (TargetSceneID != null && TargetSceneID.Length > 0
            && Application.CanStreamedLevelBeLoaded(TargetSceneID))
            Application.LoadLevel(TargetSceneID);
    }
	#endregion  
}
