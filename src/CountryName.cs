/// <summary>
/// Four lowercase region names valued 0 to 3 in declaration order.
/// </summary>
public enum CountryName
{
	china,
	japan,
	hongkong,
	taiwan
}
