/// <summary>
/// User init state; NULL is the default.
/// </summary>
public enum UserStatus
{
	NULL,
	INITED,
	LOGOUT,
	// The state before login (Reset and Shutdown set it, InstallFinished leaves it), as its readers
	// name it: TimeCount polls the server's notices only for a player logged in, not a guest.
	GUEST = NULL,
	ORGIN = NULL,
	INIT = NULL,
	OFFLINE = NULL
}
