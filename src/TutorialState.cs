/// <summary>
/// Four tutorial steps in declared order, HudInfo through AdventureInfo, valued 0 to 3.
/// </summary>
public enum TutorialState
{
	HudInfo,
	MoveInfo,
	JumpInfo,
	AdventureInfo
}
