/// <summary>
/// User init state; NULL is the default.
/// </summary>
public enum UserStatus
{
	NULL,
	INITED
}
