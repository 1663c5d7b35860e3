/// <summary>
/// Three lowercase colour names valued 0 to 2 in order.
/// </summary>
public enum DataColor
{
	red,
	green,
	yellow
}
