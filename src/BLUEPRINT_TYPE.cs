/// <summary>
/// Blueprint.bpType values as the team store compares them, uncast: 2 a part, 4 a car.
/// </summary>
public static class BLUEPRINT_TYPE
{
	public const int ACESSORY = 2;
	public const int MINICAR = 4;
}
