/// <summary>
/// Award kind codes with gapped explicit values and Award_None at 0; each F_ member shares its
/// target's value, so one switch can't label both.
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
	Award_Spade = 20,
	Award_None = 0,
	Award_Pet_Egg = 21,
	// The activity award numbers, as TeamRankAwardView reads the same kinds: 1, 7, 15, 2, 8, 9.
	F_Gold = Award_Money,
	F_GameGold = Award_Gem,
	F_CMoney = Award_Ap,
	F_CarPart = Award_Acc,
	F_Chip = Award_Chip,
	F_CarPartBP = Award_Design
}
