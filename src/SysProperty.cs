/// <summary>
/// SystemPropertyDB ids, passed to SystemPropertyDB.getValue as ints.
/// </summary>
public static class SysProperty
{
	/// <summary>
	/// The store link an outdated client opens (ReturnLogin opens it for 50004 too).
	/// </summary>
	public const int AppStoreUrl = 38;
}
