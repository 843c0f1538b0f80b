/// <summary>
/// An enumeration with a single member, NA.
/// </summary>
public enum ButtonState
{
	NA
}
