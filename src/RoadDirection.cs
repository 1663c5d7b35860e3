/// <summary>
/// Two directions: Positive is 0 and the default, Reverse 1.
/// </summary>
public enum RoadDirection
{
	Positive,
	Reverse
}
