/// <summary>
/// Skill ids (SkillDB rows), one per SkillHelper handler. 1001 to 1005 are the active skills with a
/// cooldown, 15xx the passive ones; CarSkillEffect keys its effects by the same ids.
/// </summary>
public enum SkillEnum
{
	XianFengChongChi = 1001,
	XueBengChongFeng = 1002,
	YueQian = 1003,
	BaoFa = 1004,
	GuoWanDaShi = 1005,
	KuaiShuQiPao = 1500,
	GuoWanYouShi = 1501,
	PaPoLi = 1502,
	WanMeiPingHeng = 1503,
	LiuXianXing = 1504,
	BaoChiHuoHou = 1507,
	XianShuJiShu = 1508,
	XinKuLaoDong = 1509,
	WenJian = 1510,
	WuXianJiaSu = 1511
}
