/// <summary>
/// A part row of carpartconfig.CarPart (CarPartDB). The image (imgAsset) and model (partAsset)
/// ids index the asset list of type assetType; partAsset is "assetId" or
/// "company:assetId|company:assetId...". The stats are the part's base values before chips.
/// </summary>
public class CarPart : Model
{
	public int id;
	public string name;
	public int partType;
	public uint imgAsset;
	public uint assetType;
	public string partAsset;
	public float acceleration;
	public float topSpeed;
	public float curveStability;
	public float linearStability;
	public float slopeStability;
	public float mass;
	public float spendCP;
	public float maxCP;
	public float maxPower;
	public float spendPower;
	public float maxEndure;
}
