/// <summary>
/// Side of the car a wheel sits on; left and right wheels spin their tires opposite ways.
/// </summary>
public enum WheelType
{
	Left,
	Right
}
