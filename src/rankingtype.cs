/// <summary>
/// Ranking list kinds handed to FlushRank. The world list (ReturnRanks) passes 0, the friends'
/// distance ranking this.
/// </summary>
public enum rankingtype
{
	RANKING_DISTANCE = 1
}
