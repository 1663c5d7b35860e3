/// <summary>
/// Two levels: Normal is 0 and the default, Hight 1.
/// </summary>
public enum ProtocolLevel
{
	Normal,
	Hight
}
