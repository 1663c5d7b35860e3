/// <summary>
/// Two sides; Left is 0 and so the default value.
/// </summary>
public enum CurveFace
{
	Left,
	Right
}
