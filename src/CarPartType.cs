/// <summary>
/// Part kind codes numbered 1 through 13 with no gaps.
/// </summary>
public enum CarPartType
{
	MOTOR = 1,
	PULLEYS = 2,
	WHEELS = 3,
	HEAD = 4,
	TAIL = 5,
	BULL_BARS = 6,
	GEAR = 7,
	BEARINGS = 8,
	BATTERY = 9,
	CHASSIS = 10,
	SHEEL = 11,
	CHIP = 12,
	CHIP2 = 13
}
