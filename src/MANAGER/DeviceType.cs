namespace MANAGER
{
	/// <summary>
	/// The client's platform as RequestReconnection sends it.
	/// </summary>
	public enum DeviceType
	{
		unknow,
		android,
		iphone
	}
}
