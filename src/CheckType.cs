/// <summary>
/// Three check modes valued 0 to 2 in declaration order.
/// </summary>
public enum CheckType
{
	Auto,
	Other,
	Sync
}
