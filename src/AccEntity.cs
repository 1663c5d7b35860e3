using System.Collections.Generic;
using gnet;

/// <summary>
/// A part as the garage screens show it: its key (aid), its table row (m_acc), the player's copy
/// with its own properties (m_realacc), and whether it is fitted on the shown car.
/// </summary>
public class AccEntity
{
	public int m_aid;
	public CarPart m_acc;
	public Acc m_realacc;
	public bool m_equiped;
	/// <summary>
	/// Quality tag sprite, filled by RetriveProperty.
	/// </summary>
	public string levelSprite = string.Empty;
	/// <summary>
	/// Filled by RetriveProperty: "max" and the prefix bonuses by name.
	/// </summary>
	public Dictionary<string, float> property = new Dictionary<string, float>();
	public List<AccChip> chipList;

	/// <summary>
	/// Prefix bonus keys of a part's properties and the names the panels list them by; BriefAttribute
	/// reads the stat names back ("极速", "加速", "过弯", "直线", "爬坡", "重量", "CP"). The values are in
	/// shown units, as the chip bonuses are.
	/// </summary>
	private static readonly AccEnum[] extraKeys = {
		AccEnum.PT_MX, AccEnum.PT_ACC, AccEnum.PT_ZSTA, AccEnum.PT_WSTA, AccEnum.PT_PSTA,
		AccEnum.PT_MASS, AccEnum.PT_CP, AccEnum.PT_LOSS, AccEnum.PT_JIEDIAN };
	private static readonly string[] extraNames = {
		"极速", "加速", "直线", "过弯", "爬坡",
		"重量", "CP", "耐磨", "节电" };

	public AccEntity(int aid, CarPart part, Acc acc, bool equiped)
	{
		m_aid = aid;
		m_acc = part;
		m_realacc = acc;
		m_equiped = equiped;
	}

	/// <summary>
	/// Gives the part's quality tag sprite (none without a prefix) and fills property with "max", the
	/// change to the part's max power (key PT_MAXPOWER, 0 when absent; a battery loses 10 a charge),
	/// then each prefix bonus the part holds under its name.
	/// </summary>
	public static void RetriveProperty(Acc acc, out string levelSprite, Dictionary<string, float> property)
	{
		levelSprite = ChipDB.GetSprintName(getLevel(acc));
		float value;
		acc.property.TryGetValue((int)AccEnum.PT_MAXPOWER, out value);
		property["max"] = value;
		for (int i = 0; i < extraKeys.Length; i++)
		{
			if (acc.property.TryGetValue((int)extraKeys[i], out value))
			{
				property[extraNames[i]] = value;
			}
		}
	}

	/// <summary>
	/// The part's quality level: the lv of its random prefix (property PT_PREFIX holds the RandPrefix
	/// id), 0 for a part without one. It is also how many development points (CHIP_KAIFAZHI) the
	/// part takes.
	/// </summary>
	public static int getLevel(Acc acc)
	{
		float prefixId;
		if (!acc.property.TryGetValue((int)AccEnum.PT_PREFIX, out prefixId))
		{
			return 0;
		}
		RandPrefix prefix = RandPrefixDB.GetLevel((int)prefixId);
		return prefix == null ? 0 : prefix.lv;
	}
}
