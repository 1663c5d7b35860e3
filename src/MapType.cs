/// <summary>
/// Two map kinds: CLASSIC is 0 and the default.
/// </summary>
public enum MapType
{
	CLASSIC,
	FUN
}
