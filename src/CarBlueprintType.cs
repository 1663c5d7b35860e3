/// <summary>
/// Blueprint.bpType values as the first-charge screens name them: 2 a part, 4 a car.
/// </summary>
public enum CarBlueprintType
{
	BT_CARPART = 2,
	BT_CAR = 4
}
