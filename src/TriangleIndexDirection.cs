/// <summary>
/// Winding order for triangle indices.
/// </summary>
public enum TriangleIndexDirection
{
	Positive,
	Reverse
}
