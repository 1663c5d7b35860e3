/// <summary>
/// Item kinds of the team store (TeamStoreAll.itemType), the award type numbers: part 2, chip 8,
/// blueprint piece 9.
/// </summary>
public static class ASSET_TYPE
{
	public const int CARPART = 2;
	public const int CHIP = 8;
	public const int PIECES = 9;
}
