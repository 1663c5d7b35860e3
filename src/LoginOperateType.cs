/// <summary>
/// Login operations valued 0 to 4; None is the default.
/// </summary>
public enum LoginOperateType
{
	None,
	Login,
	Create,
	Facebook,
	Reconnect
}
