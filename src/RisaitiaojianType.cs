/// <summary>
/// Ranking condition codes 1 through 10 in sequence; no member has the default value 0.
/// </summary>
public enum RisaitiaojianType
{
	DAILY_RANK_CP = 1,
	DAILY_RANK_BURST = 2,
	DAILY_RANK_ACCELERATION = 3,
	DAILY_RANK_PSTA = 4,
	DAILY_RANK_ZSTA = 5,
	DAILY_RANK_WSTA = 6,
	DAILY_RANK_MASS = 7,
	DAILY_RANK_DURABILITY = 8,
	DAILY_RANK_MAXPOWER = 9,
	DAILY_RANK_ACC_LEVEL = 10
}
