/*
 * Close chase camera for the main camera. Init snaps the camera to a point behind and above the
 * car and aims it forward. Each LateUpdate repositions it the same way, widens the field of view
 * with the car's damped horizontal speed, and moves the aim point further ahead as speed rises. It
 * disables the match's rotation camera on every frame it runs, and while CarCamera.abled is false
 * it holds still only when the target is kinematic.
 */
using UnityEngine;

public class CarCamera3 : MonoBehaviour
{
    public Transform target; // 目标物体
    public float carFront; //赛车前方向

    private Transform cameraTf; // camera物体
    public float height = 3.5f; //相机高度
    public float front = -5; // 相机在z轴偏移，正值为相机在玩家前面

    private Vector3 prevVelocity = Vector3.zero; // 惯性运动上一速度
    private Vector3 currentVelocity = Vector3.zero; // 目标速度
    public float velocityDamping = 3; // 相机位置感应灵敏度
    public float rate = 0.02f;

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init(Transform camera)
    {
        // Target must already be set; Start later assigns cameraTf from the scene's main camera
        // object regardless of what was passed here.
        cameraTf = camera;
        cameraTf.GetComponent<Camera>().fieldOfView = 51;
        Vector3 dest = target.position;
        Vector3 q = target.TransformDirection(Vector3.forward) * front;
        // Flattening the offset drops the car's pitch, so only height sets the camera's elevation.
        q.y = 0;
        cameraTf.position = dest + q + Vector3.up * height;

        Vector3 carFNUp = dest + target.TransformDirection(Vector3.forward) * carFront;
        cameraTf.LookAt(carFNUp);
    }

    void Start()
    {
        cameraTf = GameObject.Find("Game_UI/Main_Camera").transform;
    }

    /// <summary>
    /// 惯性更新车辆速度
    /// </summary>
    void FixedUpdate()
    {
        currentVelocity = Vector3.Lerp(prevVelocity, target.rigidbody.velocity, velocityDamping * Time.deltaTime);
        currentVelocity.y = 0;
        prevVelocity = currentVelocity;
    }

    /// <summary>
    /// 总体更新
    /// </summary>
    void LateUpdate()
    {
        if (!CarCamera.abled)
        {
            if (target.rigidbody.isKinematic)
            {
                return;
            }
        }
        GameMatch.rotationCamera.enabled = false;
        Handler();
    }

    /// <summary>
    /// 相机跟踪
    /// </summary>
    void Handler()
    {
        // Speed is scaled so that 75 units per second gives 1, then clamped to 0..1 and raised to
        // at least rate.
        float rates = Mathf.Clamp01((currentVelocity.magnitude) / 75);
        rates = rates < rate ? rate : rates;

        // Lerp clamps its factor at 1, so the view reaches 85 once rates is 0.04 (speed 3); the
        // floor rate of 0.02 gives 17 + 68 × 0.5 = 51, matching Init.
        cameraTf.GetComponent<Camera>().fieldOfView = Mathf.Lerp(17, 85, (rates*25));

        Vector3 dest = target.position;
        Vector3 q = target.TransformDirection(Vector3.forward) * front;
        q.y = 0;
        // A factor of 1 makes this Lerp a direct jump, so the position is not smoothed.
        cameraTf.position = Vector3.Lerp(cameraTf.position, dest + q + Vector3.up * height, 1);

        // The aim point slides from the car itself (rates 0) toward carFront units ahead of it
        // (rates 1).
        Vector3 carFNUp = Vector3.Lerp(target.position, dest + target.TransformDirection(Vector3.forward) * carFront, rates);
        cameraTf.LookAt(carFNUp);
    }
} 
