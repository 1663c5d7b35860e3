/// <summary>
/// Three stat kinds valued 0 to 2 in declaration order.
/// </summary>
public enum DataType
{
	topSpeed,
	accelorate,
	control
}
