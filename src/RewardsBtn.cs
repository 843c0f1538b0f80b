/*
 * On touch, this plays the reward sound and activates RewardScreen with all its children.
 */
using UnityEngine;

public class RewardsBtn : SimpleButton
{
	public GameObject RewardScreen;
	public AudioManager AudManager;
	
	public override void HandleTouchHit()
	{
		base.HandleTouchHit();
		AudManager.PlayAudio(AudioName.Reward);
		RewardScreen.SetActiveRecursively(true);
	}
}
