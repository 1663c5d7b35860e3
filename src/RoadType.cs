/// <summary>
/// Six road kinds valued 0 to 5; Liner is the default.
/// </summary>
public enum RoadType
{
	Liner,
	Curve,
	Slop,
	Curve_Slop,
	Bridge,
	Ground
}
