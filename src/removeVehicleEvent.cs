/*
 * Deletes the displayed vehicle on click. If the player has one vehicle or fewer, it shows code
 * 107 instead. Otherwise it shows code 108 with a callback that sends RequestDelVehicle, and the
 * vehicle id is read when that callback runs.
 */
using gnet;
using UnityEngine;

public class removeVehicleEvent : MonoBehaviour
{
	private static Callback ob;

	public void OnClick()
	{
		if (Singleton<GameUser>.Instance.m_vehiclemodels.Count <= 1)
		{
			MainStart.ShowError(ServerCodeDB.GetCodeInfo(107));
			return;
		}
		MainStart.ShowError(ServerCodeDB.GetCodeInfo(108), delegate
		{
			RequestDelVehicle requestDelVehicle = new RequestDelVehicle();
			requestDelVehicle.vid = Singleton<GameUser>.Instance.DisplayVehicle.m_aid;
			MainStart.manager.SendProtocol(requestDelVehicle);
			Debug.Log("delete:" + requestDelVehicle.vid);
		});
	}
}
