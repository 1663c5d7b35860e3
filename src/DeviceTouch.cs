/*
 * A press sets DeviceHelper.mouseDown and broadcasts DEVICE_CHECK with my car's object. A release
 * clears the flag and turns off fixedFriction on the car's CarFormula.
 */
using UnityEngine;

public class DeviceTouch : MonoBehaviour 
{
    public GameMatch gameMatch;

    public void OnPress(bool isDown)
    {
        if (isDown)
        {
            DeviceHelper.mouseDown = true;
            Messenger.DispatchEvent<GameObject>(DeviceSwitch.DEVICE_CHECK, gameMatch.GetMyCar().gameObject);
        }
        else
        {
            DeviceHelper.mouseDown = false;

            gameMatch.GetMyCar().GetComponent<CarFormula>().fixedFriction = false;
        }
    }
}
