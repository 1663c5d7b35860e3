/// <summary>
/// Values 1 and 2 only, so the default 0 matches no member.
/// </summary>
public enum GoodsType
{
	allGoods = 1,
	noSole = 2
}
