/// <summary>
/// Integer codes in two groups, PT_ and CHIP_, with gaps; CHIP_PODAO's 23 is declared after 25.
/// </summary>
public enum AccEnum
{
	PT_DIANLIANG = 1,
	PT_SUNHAO = 2,
	PT_MAXCP = 3,
	PT_NEW = 4,
	PT_CHARGE = 5,
	PT_REPAIR = 6,
	PT_MAXPOWER = 7,
	PT_MX = 10,
	PT_ACC = 11,
	PT_ZSTA = 12,
	PT_WSTA = 13,
	PT_PSTA = 14,
	PT_MASS = 15,
	PT_CP = 16,
	PT_LOSS = 17,
	PT_JIEDIAN = 18,
	CHIP_KAIFAZHI = 20,
	CHIP_JISU = 21,
	CHIP_JIASU = 22,
	CHIP_ZHIXIAN = 24,
	CHIP_GUOWAN = 25,
	CHIP_PODAO = 23,
	CHIP_ZHONGLIANG = 26,
	CHIP_CP = 27,
	PT_PREFIX = 100
}
