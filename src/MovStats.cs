/// <summary>
/// Four states declared in order Walk, Roar, RoarRecover, Run, valued 0 to 3.
/// </summary>
public enum MovStats
{
	Walk,
	Roar,
	RoarRecover,
	Run
}
