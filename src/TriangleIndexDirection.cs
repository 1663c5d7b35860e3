/// <summary>
/// Winding order for triangle indices.
/// </summary>
public enum TriangleIndexDirection
{
	Positive,
	Reverse,
	// Ascending triangle order, as Positive: MomentCar and CountDistance walk these forward.
	Normal = Positive,
	Single = Positive
}
