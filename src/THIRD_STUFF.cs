/// <summary>
/// ServerCodeDB ids whose text is the currency sprite name: money 0, gem 1, team points 7 (as
/// TeamStoreDetail reads them).
/// </summary>
public static class THIRD_STUFF
{
	public const int MONEY = 0;
	public const int GEM = 1;
	public const int TP = 7;
}
