/*
 * Holds a reference from a scene object to a DeviceSwitch.
 */
using UnityEngine;

public class DeviceTarget : MonoBehaviour {

	public DeviceSwitch deviceSwitch;


}
