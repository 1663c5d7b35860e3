/// <summary>
/// Award kinds; the values coincide with the matching TypeEnum entries, with gaps.
/// </summary>
public enum AwardType
{
	Award_Money = 1,
	Award_Acc = 2,
	Award_Vehicle = 4,
	Award_Exp = 5,
	Award_Gem = 7,
	Award_Chip = 8,
	Award_Design = 9,
	Award_Task = 11,
	Award_Normal_Egg = 12,
	Award_Advance_Egg = 13,
	Award_Rare_Egg = 14,
	Award_Ap = 15,
	Award_Ap_Chip_Egg = 16,
	Award_Design_Egg = 17,
	Award_Sp = 19,
	Award_Spade = 20
}
