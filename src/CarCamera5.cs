/*
 * Fixed in-car camera. When none is assigned, Start creates one parented to the target at a set
 * local position and angle, with an audio listener that is switched off. Its depth of 1 makes it
 * render after cameras of lower depth. Start also caches the target's RaceCar.
 */
using UnityEngine;

public class CarCamera5 : MonoBehaviour
{
    public Transform target;
    public Camera camera;
    RaceCar raceCar;

    // Use this for initialization
    public void Start()
    {
        if (camera == null)
        {
            GameObject main_cameraObject = new GameObject("Camera5");
            main_cameraObject.transform.parent = target;
            main_cameraObject.transform.localPosition = new Vector3(-0.2f, 0.44f, 0.87f);
            main_cameraObject.transform.localEulerAngles = new Vector3(17.6f, 164.3f, 2);
            main_cameraObject.transform.localScale = Vector3.zero;
            camera = main_cameraObject.AddComponent<Camera>();
            camera.fieldOfView = 60;
            camera.depth = 1;
            AudioListener audioListener = main_cameraObject.AddComponent<AudioListener>();
            audioListener.enabled = false;
        }
        raceCar = target.GetComponent<RaceCar>();
    }      
}
