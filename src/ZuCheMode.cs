/// <summary>
/// Modes of GameUser.FlushZuChe, passed as its int flag.
/// </summary>
public static class ZuCheMode
{
	public const int PreView = 0;
}
