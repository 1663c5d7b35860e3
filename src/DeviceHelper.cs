/*
 * Applies track-device effects to a car as it drives over roads that carry a DeviceTarget.
 * Switches report their outcome through SuccessHandler and FailedHandler, which record the switch
 * and tint it, and CheckTrigger tells whether a switch is still undecided. Each Update, a road
 * with a target runs the handler for its device type when the switch is automatic or has already
 * succeeded. A road without one restores the car's base top speed and acceleration once and clears
 * the area flags.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(RaceCar))]
[RequireComponent(typeof(DirectFixed))]
public class DeviceHelper : MonoBehaviour
{

    public GameUser carModel;
    public bool ignore = false;

    private RaceCar raceCar;

    private DirectFixed directFixed;
    private RoadInfo roadInfo;
    private CarFormula carFormula;

    /// <summary>
    /// These area flags let the speed handlers, which run every frame on a device road, apply their
    /// changes only once until StateReset.
    /// </summary>
    private bool upSpeedArea = false;

    private bool downSpeedArea = false;

    private bool curveArea = false;

    private Transform car;

    private List<DeviceSwitch> switch_success = new List<DeviceSwitch>();
    private List<DeviceSwitch> switch_failed = new List<DeviceSwitch>();

    /// <summary>
    /// Set after the base values are restored, so the restore happens once per stretch without
    /// devices. It is cleared whenever a device handler runs.
    /// </summary>
    private bool reSet = false;

    public delegate void Handler(DeviceSwitch ds);

    private Dictionary<DeviceType, Handler> handlers = new Dictionary<DeviceType, Handler>();

    void Start()
    {
        car = transform;
        raceCar = GetComponent<RaceCar>();
        directFixed = GetComponent<DirectFixed>();
        roadInfo = directFixed.roadInfo;
        carFormula = GetComponent<CarFormula>();
        InitHandlers();
    }

    void InitHandlers()
    {
        handlers[DeviceType.StartUp] = __StartUpHandler;
        handlers[DeviceType.Curve] = __CurveHander;
        handlers[DeviceType.UpSpeed] = __UpSpeedHandler;
        handlers[DeviceType.DownSpeed] = __DownSpeedHandler;
        handlers[DeviceType.Bean] = __EatBeanHandler;
    }



    public void SuccessHandler(DeviceSwitch ds)
    {
        if (!switch_success.Contains(ds))
        {
            switch_success.Add(ds);
        }
        // Indexing throws for a device type with no handler, unlike DeviceHandler, which checks
        // first.
        handlers[ds.deviceType](ds);
        ds.transform.GetChild(0).renderer.material.color = Color.green;
    }

    void __StartUpHandler(DeviceSwitch ds)
    {
        if (ds.target)
        {
            ds.target.GetComponent<MeshRenderer>().enabled = ds.target.GetComponent<MeshCollider>().enabled = true;
        }
    }

    void __EatBeanHandler(DeviceSwitch ds)
    {
        Material  m = ds.transform.GetChild(0).renderer.material;
        m.color = Color.green;
    }

    void __UpSpeedHandler(DeviceSwitch ds)
    {
        if (!upSpeedArea)
        {
            Debug.Log(ds.deviceType);
            // With Burst 1 at timeScale 1 this gives 30 × 1.5 × 3.3 = 148.5, against 99 for the
            // base speed.
            raceCar.SetTopSpeed(30f * (carModel.Burst + 0.5f) / (Time.timeScale / 3.3f));
            carFormula.aFactor = carModel.Acc + 20;
            upSpeedArea = true;
        }
    }

    void __DownSpeedHandler(DeviceSwitch ds)
    {
        if (!downSpeedArea)
        {
            Debug.Log(ds.deviceType);
            raceCar.SetTopSpeed(30f * (carModel.Burst / 2) / (Time.timeScale / 3.3f));
            carFormula.aFactor = carModel.Acc * 0.7f;
            // Thanks to the flag, the velocity is halved only on entry.
            raceCar.rigidbody.velocity *= 0.5f;
            downSpeedArea = true;
        }
    }

    void __CurveHander(DeviceSwitch ds)
    {
        if (!curveArea && mouseDown)
        {
            curveArea = true;
        }
    }

    public void FailedHandler(DeviceSwitch ds)
    {
        if (!switch_failed.Contains(ds))
        {
            switch_failed.Add(ds);
        }
        ds.transform.GetChild(0).renderer.material.color = Color.red;
    }

    public bool CheckTrigger(DeviceSwitch ds)
    {
        // True only for a switch not yet recorded as succeeded or failed.
        return !(switch_success.Contains(ds) || switch_failed.Contains(ds));
    }

    void DeviceHandler(DeviceSwitch ds)
    {
        if (ds.auto || switch_success.Contains(ds))
        {
            if (handlers.ContainsKey(ds.deviceType))
            {
                DeviceHelper.Handler d = handlers[ds.deviceType];
                d(ds);
                reSet = false;
            }
        }
    }

    void StateReset()
    {
        upSpeedArea = false;
        downSpeedArea = false;
        curveArea = false;
        carFormula.fixedFriction = false;
    }

    void Update()
    {
        if (carModel == null || !car || raceCar == null || carFormula == null) { return; }

        // After fetching roadInfo again from DirectFixed, the rest of the work waits for the next
        // frame.
        if (roadInfo == null)
        {
            roadInfo = car.GetComponent<DirectFixed>().roadInfo;
            return;
        }

        if (directFixed.curRoad == null || !roadInfo.info.ContainsKey(directFixed.curRoad))
        {
            return;
        }

        DeviceTarget dt = directFixed.curRoad.GetComponent<DeviceTarget>();

        if (dt == null && !reSet)
        {
            // Base top speed is 30 × Burst × 3.3 / timeScale, the same formula the speed handlers
            // scale.
            raceCar.SetTopSpeed(30f * carModel.Burst / (Time.timeScale / 3.3f));
            carFormula.aFactor = carModel.Acc;
            StateReset();
            reSet = true;

        }
        else if (dt)
        {
            DeviceHandler(dt.deviceSwitch);
        }
    }

    /// <summary>
    /// Static, so it is shared by all instances. The curve handler only marks its area while this
    /// is set.
    /// </summary>
    public static bool mouseDown = false;
}
