/// <summary>
/// Codes numbered 1 through 11 in sequence, with no zero member.
/// </summary>
public enum GEType
{
	FireStart = 1,
	KuaiMeiDian = 2,
	MeiDian = 3,
	KuaiPoLan = 4,
	PoLan = 5,
	WanMeiGuoWan = 6,
	JiShu = 7,
	JianChaDian = 8,
	JiaShu = 9,
	ShuDuXian = 10,
	yingzhang = 11
}
