/// <summary>
/// Two modes: Auto is 0 and the default, Control 1.
/// </summary>
public enum GameType
{
	Auto,
	Control
}
