/// <summary>
/// Result codes of the social and list replies. Only SUCCESS (50000) is known; the two binding
/// codes follow it.
/// </summary>
public enum RetrunCode
{
	SUCCESS = 50000,
	FB_UNBINDING,
	FB_DEVICE_SNS_INCONSISTENT
}
