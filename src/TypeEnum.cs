/// <summary>
/// Contiguous codes 1 to 20; wherever names match AwardType's, the numbers match too, though
/// converting between the types needs a cast.
/// </summary>
public enum TypeEnum
{
	AWD_MONEY = 1,
	AWD_ACCESSORY = 2,
	AWD_AVATAR = 3,
	AWD_VEHICLE = 4,
	AWD_EXP = 5,
	AWD_VEHICLE_EX = 6,
	AWD_GEM = 7,
	AWD_ITEM = 8,
	AWD_DESIGN = 9,
	AWD_BUFF = 10,
	AWD_TASK = 11,
	AWD_NORMAL_EGG = 12,
	AWD_ADVANCE_EGG = 13,
	AWD_RARE_EGG = 14,
	AWD_AP = 15,
	AWD_AP_CHIP_EGG = 16,
	AWD_DESIGN_EGG = 17,
	AWD_CAR_EGG = 18,
	AWD_SP = 19,
	AWD_SPADE = 20
}
