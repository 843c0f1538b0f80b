/// <summary>
/// Three states, Walk, Wait and Charge, valued 0, 1 and 2.
/// </summary>
public enum MoveState
{
	Walk,
	Wait,
	Charge
}
