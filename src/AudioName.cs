/// <summary>
/// The sounds AudioManager.PlayAudio can play.
/// </summary>
public enum AudioName
{
	JumpSfx,
	HitSfx,
	Retry,
	Reward,
	Exit
}
