/// <summary>
/// User init state; NULL is the default.
/// </summary>
public enum UserStatus
{
	NULL,
	INITED,
	GUEST,
	LOGOUT,
	// The state before login (Reset and Shutdown set it, InstallFinished leaves it), as its readers name it.
	ORGIN = NULL,
	INIT = NULL,
	OFFLINE = NULL
}
