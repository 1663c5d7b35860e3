/// <summary>
/// ServerCodeDB message ids the team screens show, passed as ints: the same ids other screens use
/// for "not in a team" (70004), "not enough gems" (104) and "bought" (111).
/// </summary>
public static class ERROR_CODE
{
	public const int NOTTEAM = 70004;
	public const int NO_GEM = 104;
	public const int BUY_OK = 111;
}
