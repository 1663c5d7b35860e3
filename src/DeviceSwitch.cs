/*
 * Handles device-check messages for a car. A manual switch whose roadIndex matches the road under
 * the car reports success or failure to the car's DeviceHelper, chosen by distance, and only when
 * CheckTrigger accepts this switch.
 */
using UnityEngine;

public class DeviceSwitch : MonoBehaviour {

	public static string DEVICE_CHECK = "device_check";

	public int roadIndex;
	public DeviceType deviceType;
	public bool auto;
	public Transform target;
	public static float abledArea = 1;
	public static float unabledArea = 2;

	void Start () {
		Messenger.AddEventListener<GameObject>(DeviceSwitch.DEVICE_CHECK, __DeviceCheckHandler);
	}

	void __DeviceCheckHandler(GameObject car) {

		DirectFixed _dFix = car.GetComponent<DirectFixed>();
		DeviceHelper _dvH = car.GetComponent<DeviceHelper>();

		if(auto) {
			return;
		}

		if(_dFix.curRoad != null) {
			// Reads the second character of the road's name as its index, so a name whose second
			// character is 3 gives 3; a non-digit there throws.
			int _curRoadIndex = int.Parse(_dFix.curRoad.name.Substring(1, 1));

			if(_curRoadIndex == roadIndex) {

				float _dis = Vector3.Distance(car.transform.position, this.transform.position);

				if(_dvH.CheckTrigger(this)) {

					// With the default radii, 0.5 away succeeds, 1.5 fails, and exactly 1 or
					// anything beyond 2 reports nothing.
					if(_dis <= unabledArea && _dis > abledArea) {
						Debug.Log("Failed.");
						_dvH.FailedHandler(this);
					} else if(_dis < abledArea) {
						Debug.Log("Successed.");
						_dvH.SuccessHandler(this);
					}
				}
			}
		}
	}
}
