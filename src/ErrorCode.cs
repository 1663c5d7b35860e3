/// <summary>
/// Result codes of the login replies. 50004 is the code ReturnLogin also answers by opening the
/// store link.
/// </summary>
public enum ErrorCode
{
	ERR_SUCCESS = 50000,
	ERR_VERSION_NOT_UPTODATE = 50004
}
