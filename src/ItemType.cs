/// <summary>
/// What a blueprint or a design result makes, as bpType and item_type hold it: 2 a part, 4 a car
/// (the award type numbers).
/// </summary>
public enum ItemType
{
	PART = 2,
	VEHICLE = 4
}
