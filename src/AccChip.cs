/// <summary>
/// A stack of one chip kind in the player's bag: the chip id (a ChipDB row) and how many are held.
/// </summary>
public class AccChip
{
	public int id;
	public int chipCount;

	public AccChip(int cid, int count)
	{
		id = cid;
		chipCount = count;
	}
}
