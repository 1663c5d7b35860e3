/// <summary>
/// Two directions; Up is 0 and so the default value.
/// </summary>
public enum CurveDirection
{
	Up,
	Down
}
