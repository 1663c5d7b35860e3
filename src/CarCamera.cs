/*
 * Orbit camera that, each frame, places itself at a fixed pair of Euler angles around the target,
 * at a distance taken from its field of view, and faces along that rotation. While the shared flag
 * abled is false, it stays put whenever the target is nearly still or kinematic.
 */
using UnityEngine;

public class CarCamera : MonoBehaviour {
    /// <summary>
    /// Static, so every instance shares it; CarCamera2 and CarCamera3 read it as well.
    /// </summary>
    public static bool abled = false; 
    public Transform target;
    RaceCar raceCar;
    /// <summary>
    /// 相机灵敏度
    /// </summary>
    int mouseSensitivity = 6;
    /// <summary>
    /// 相机y轴旋转
    /// </summary>
    public float rotationX = 55;
    /// <summary>
    /// 相机x轴旋转
    /// </summary>
    public float rotationY = 70;
    /// <summary>
    /// 忽略图层
    /// </summary>
    LayerMask ignoreLayers = -1;
    /// <summary>
    /// Raycast图层
    /// </summary>
    LayerMask raycastLayers = -1;

    /// <summary>
    /// 初始化
    /// </summary>
    void Start()
    {
        raycastLayers = ~ignoreLayers;
        raceCar = target.GetComponent<RaceCar>();
    }

    /// <summary>
    /// 通过控制主角旋转控制相机
    /// </summary>   
    void Update() 
    {
        //repair EquipmentMain caught exception
        if(raceCar && gameObject.active)
            camera.fieldOfView = (67);

        if (target == null)
        {
            return;
        }

        if (!abled)
        {
            // The target must have a Rigidbody; a speed below 0.1 units per second counts as
            // stopped.
            if (target.rigidbody.velocity.magnitude < 0.1f || target.rigidbody.isKinematic)
            {
                return;
            }
        }
    
        Quaternion rotation = Quaternion.Euler(rotationY,rotationX, 0);

        // With the field of view forced to 67 above, the camera sits 67 / 4 = 16.75 units back
        // along the rotation.
        transform.position = target.position + (rotation * Vector3.back * camera.fieldOfView / 4f);
        transform.rotation = rotation;
        
    }
}
