/// <summary>
/// Result codes of the Thai login replies. Only TARGET_SUCCESS (50000) is known; any other value
/// is a failure, which ReturnThaiReconnection uses TARGET_DOESNOT_EXIST for.
/// </summary>
public enum StatusCode
{
	TARGET_SUCCESS = 50000,
	TARGET_DOESNOT_EXIST
}
