/// <summary>
/// Egg kind codes 1 to 13 in sequence; Su_Jiao drops the EGG_ prefix but continues the numbering.
/// </summary>
public enum EggType
{
	EGG_ALL_NORMAL = 1,
	EGG_ALL_ADVANCE = 2,
	EGG_TEN = 3,
	EGG_ACC_POWER = 4,
	EGG_ACC_WHEEL = 5,
	EGG_ACC_BALANCE = 6,
	EGG_VEHICLE_BURST = 7,
	EGG_VEHICLE_GHOST = 8,
	EGG_VEHICLE_BLADE = 9,
	EGG_VEHICLE_FLAME = 10,
	EGG_NEW = 11,
	EGG_TEN_NEW = 12,
	Su_Jiao = 13
}
