/*
 * Button that stores the AutoGenerate choice in MenuVariables, plays a mode clip and shows the
 * loading screen, then loads the target scene once AudioManager reports silence.
 */
using UnityEngine;

public class AdventureMode : SimpleButton
{
    public string TargetSceneName;
    public AudioManager audioGen;
    public GameObject LoadingScreen;
    public bool AutoGenerate;

    private bool LoadWait = false;
	#region Overriden Methods	

    public override void HandleTouchHit()
	{
        base.HandleTouchHit();
        if (TargetSceneName != null && TargetSceneName.Length > 0
            && Application.CanStreamedLevelBeLoaded(TargetSceneName))
        {
            MenuVariables.AutoGenerate = AutoGenerate;
            if (AutoGenerate)
            {
                audioGen.PlayBtn(1);
            }
            else
            {
                audioGen.PlayBtn(2);
            }
            LoadWait = true;
            LoadingScreen.SetActive(true);
        }
	}
	
	public override void Update ()
	{
        base.Update();
        // If a clip was already playing, PlayBtn skipped its own, so the load waits for that
        // earlier clip to end instead.
        if (LoadWait && !AudioManager.IsPlaying)
        {
            Application.LoadLevel(TargetSceneName);
        }
	}
	#endregion
}
