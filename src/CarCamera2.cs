/*
 * Chase camera that moves the scene's main camera, not its own transform. FixedUpdate keeps a
 * damped, horizontal copy of the target's velocity. LateUpdate eases the camera toward a point
 * behind and above the car and aims it just ahead of the car. The easing factor rate drifts toward
 * 1, 2 or 3 depending on the camera's distance from the car, so a camera that has fallen far
 * behind closes the gap faster.
 */
using UnityEngine;

public class CarCamera2 : MonoBehaviour {
	public Transform target; // 目标物体
	public float carFront; //赛车前方向
	private Transform cameraTf; // camera物体

	public float height = 15; //相机高度
	public float front = -21; // 相机在z轴偏移，正值为相机在玩家前面
	public float positionDamping = 1; // 相机位置感应灵敏度
	public float velocityDamping = 1.5f;
	public LayerMask ignoreLayers = -1; // raycast忽略的图层

	private RaycastHit hit = new RaycastHit(); // raycast存储监测到碰撞体的相关信息 
	private Vector3 prevVelocity = Vector3.zero; // 惯性运动上一速度
	private LayerMask raycastLayers = -1;
    public float fieldOfView = 15; //期望纵向视野
	private Vector3 currentVelocity = Vector3.zero; // 目标速度

    public float rate = 0.2f;
	
	/// <summary>
	/// 初始化
	/// </summary>
	void Start ()
	{
		// A "Game_UI/Main_Camera" object must exist; this script's own transform is never moved.
		cameraTf = GameObject.Find("Game_UI/Main_Camera").transform;
 
		raycastLayers = ~ignoreLayers;
	}

	/// <summary>
	/// 惯性更新车辆速度
	/// </summary>
	void FixedUpdate () 
	{
		// Time.deltaTime inside FixedUpdate is the fixed step; with damping 1.5 and a 0.02 s step,
		// each call moves 3% of the way to the new velocity.
		currentVelocity = Vector3.Lerp(prevVelocity, target.rigidbody.velocity,velocityDamping * Time.deltaTime);
		currentVelocity.y = 0;
		prevVelocity = currentVelocity;
	}

	/// <summary>
	/// 总体更新
	/// </summary>
	void LateUpdate ()
	{
        if (!CarCamera.abled)
        {
            if (target.rigidbody.velocity.magnitude < 0.1f || target.rigidbody.isKinematic)
            {
                return;
            }
        }

        ((Camera)cameraTf.GetComponent<Camera>()).fieldOfView = fieldOfView;

        currentVelocity = currentVelocity.normalized;

		Vector3 dest = target.position;

        // A distance from 10 up to 15 falls into the else branch and pulls rate toward 3, the same
        // as a distance beyond 40.
        if (Vector3.Distance(cameraTf.position, dest) < 10)
        {
            // Each frame moves rate 0.6% of the way to its goal, so a change in distance band
            // shifts it gradually.
            rate = Mathf.Lerp(rate, 1, 0.006f);
        }
        else if (Vector3.Distance(cameraTf.position, dest) >= 15 && Vector3.Distance(cameraTf.position, dest) < 40)
        {
            rate = Mathf.Lerp(rate, 2, 0.006f);
        }
        else
        {
            rate = Mathf.Lerp(rate, 3, 0.006f);
        }
        // The step is rate/200: at rate 1 the camera covers 0.5% of the remaining gap per frame,
        // at rate 3 it covers 1.5%. The goal point is front units along the car's forward axis and
        // height units along its up axis.
        cameraTf.position = Vector3.Lerp(cameraTf.position, dest + (target.TransformDirection(Vector3.forward) * front + target.TransformDirection(Vector3.up) * height), rate/200);

        // The look point is interpolated by the same small rate/200, so it stays close to the car
        // rather than carFront units ahead.
        Vector3 carFD = Vector3.Lerp(target.position, target.position + (target.TransformDirection(Vector3.forward * carFront)), rate / 200);

		cameraTf.LookAt(carFD); 
	}
}
