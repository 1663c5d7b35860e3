/// <summary>
/// Effect record: ids, asset type, name and a spawn point names string.
/// </summary>
public class CarEffect : Model
{
	public uint id;
	public uint assetId;
	public uint assetType;
	public string name;
	public string points;

}
