/// <summary>
/// Five states, Idle, Start, TurniN, Play and Hold, valued 0 to 4.
/// </summary>
public enum WinState
{
	Idle,
	Start,
	TurniN,
	Play,
	Hold
}
