/// <summary>
/// Values 1 to 3; hotAndNoSale equals hot OR noSale numerically, without a Flags attribute.
/// </summary>
public enum HotOnSale
{
	hot = 1,
	noSale = 2,
	hotAndNoSale = 3
}
