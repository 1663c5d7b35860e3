/*
 * In-car camera parented to the target. When none is assigned, Start builds one at a fixed local
 * offset with an audio listener that is switched off. Each frame the field of view grows with the
 * RaceCar's instantSpeed.
 */
using UnityEngine;

public class CarCamera4 : MonoBehaviour {
	public Transform target;
    public Camera camera;
    RaceCar raceCar;	

	// Use this for initialization
	public void Start()
	{
        if (camera == null)
        {
            GameObject main_cameraObject = new GameObject("Camera4");
            main_cameraObject.transform.parent = target;
            main_cameraObject.transform.localPosition = new Vector3(0, 1.05f, -2f);
            main_cameraObject.transform.localEulerAngles = new Vector3(20, 0 , 0);
            main_cameraObject.transform.localScale = Vector3.zero;
            camera = main_cameraObject.AddComponent<Camera>();
            camera.fieldOfView = 65;           
            AudioListener audioListener = main_cameraObject.AddComponent<AudioListener>();
            audioListener.enabled = false;
        }
        raceCar = target.GetComponent<RaceCar>();
	}

    /// <summary>
    /// Update is called once per frame
    /// </summary>
    void Update()
    {
        //repair EquipmentMain caught exception
        if (raceCar && gameObject.active)
        {
            // With a2 equal to speed × 1.5: below 15 the view is 40, between 15 and 35 it rises
            // linearly to 60 (speed 20 gives a2 30, so 55), and otherwise it is 60. An a2 of
            // exactly 15 lands in the else branch.
            float a2 = raceCar.instantSpeed * 1.5f;
            if (a2 < 15f)
            {
                camera.fieldOfView = (40);
            }
            else if (a2 > 15f && a2 < 35f)
            {
                camera.fieldOfView = (40 + (a2 - 15f));
            }
            else
            {
                camera.fieldOfView = (60);
            }
        }
    }
}
