/// <summary>
/// None is declared last with value 3, so the default value is Login.
/// </summary>
public enum GoPlayMainState
{
	Login,
	Register,
	Logout,
	None
}
