/// <summary>
/// ServerCodeDB message ids for a vehicle award that cannot be added: no free car slot (13008, as
/// storeitembuy shows) or an unknown car id (20001, as ReturnBuyItem shows).
/// </summary>
public enum retcode
{
	RETCODE_carsOutOfMax = 13008,
	RETCODE_CARids_err = 20001
}
