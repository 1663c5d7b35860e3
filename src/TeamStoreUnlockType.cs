/// <summary>
/// Unlock conditions valued 0 to 5; none is the default.
/// </summary>
public enum TeamStoreUnlockType
{
	none,
	team_level,
	team_rank_champion_time,
	team_resource_champion_time,
	team_fight_time,
	team_TP
}
