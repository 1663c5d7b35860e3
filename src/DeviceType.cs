/// <summary>
/// Device kinds valued 0 to 5; None is the default.
/// </summary>
public enum DeviceType
{
	None,
	Bean,
	UpSpeed,
	DownSpeed,
	Curve,
	StartUp
}
