/*
 * Drives a physics car and animates its wheels. Start builds new WheelColliders for the four
 * wheels and takes existing colliders for four pulleys, placing both in fixed left/right slots
 * that GetWheelType reads to choose spin directions. On each physics step FixedUpdate works out
 * the km/h speed, resets friction from sideways speed and runs ApplyAccelerate to latch top speed
 * and rescale velocity when slowing. It then adds the forward acceleration a and caps the speed
 * with LittleSpeed. Update spins the wheel and pulley graphics and sets skid sounds.
 */
using UnityEngine;
using System.Linq;

public class RaceCar : MonoBehaviour
{
    public Vector3 dragMultiplier;
    public float suspensionRange = 0.001f;
    public float suspensionDamper = 4500.0f;
    public float suspensionSpringFront = 5.0f;
    public float suspensionSpringRear = 5.0f;
    /// <summary>
    /// Forward acceleration. FixedUpdate adds it to the rigidbody divided by Time.timeScale, and
    /// ApplyAccelerate only rescales speed while it is nonzero.
    /// </summary>
    public float a;
    /// <summary>
    /// 油门值
    /// </summary>
    public float throttle = 1.0f;
    public float stallRate;
    public float weight;
    public float excelMass;
    public Transform centerOfMass;
    public Wheel[] wheels;
    private WheelFrictionCurve wfc;
    public Transform[] frontWheels = new Transform[2];
    public Transform[] rearWheels = new Transform[2];
    /// <summary>
    /// Every SetupWheel call overwrites this, so the last wheel set up decides the radius used to
    /// spin both the wheel and the pulley graphics.
    /// </summary>
    float wheelRadius = 0.4f;

    public Transform[] frontPulleys;
    public Transform[] rearPulleys;
    private Wheel[] pulleys;

    /// <summary>
    /// topSpeedHour is in km/h and topSpeedSecond is its m/s value; Init and SetTopSpeed keep the
    /// two in step.
    /// </summary>
    public float topSpeedHour = 30f;
    public float topSpeedSecond = 10f;

    public int numberOfGears = 5;
    public float resetTime = 5.0f;
    public float wheelMass = 0.001f;

    Vector3 topVelocity = Vector3.zero;

    public float distance;
    public float countTime;
    public float instantSpeed;
    public int showInstantSpeed;
    public SoundController sound;
    public bool myCar;

    float[] engineForceValues;
    float[] gearSpeeds;
    int currentGear = 0;
    float currentEnginePower = 0;
    bool canDrive = false;
    DirectFixed df;

    float rate;

    /// <summary>
    /// Init must run first: it finds the wheel transforms and sizes the wheels array that
    /// SetupWheelColliders fills.
    /// </summary>
    public void Start()
    {
        Init();
        SetupWheelColliders();
        SetupPulleys();
        SetupCenterOfMass();
    }

    public void SetTopSpeed(float value)
    {
        topSpeedHour = value;
        topSpeedSecond = KiloMeterHourToMeterSecond(value);
    }

    void Init()
    {
        suspensionRange = 0.001f;
        suspensionDamper = 4500.0f;
        suspensionSpringFront = 5.0f;
        suspensionSpringRear = 5.0f;
        dragMultiplier = new Vector3(2f, 5f, 0.25010f);
        topSpeedSecond = KiloMeterHourToMeterSecond(topSpeedHour);

        rate = Time.timeScale / 3.3f;
        df = GetComponent<DirectFixed>();

        frontWheels[0] = transform.Find("WheelFL/Wheel");
        frontWheels[1] = transform.Find("WheelFR/Wheel");
        rearWheels[0] = transform.Find("WheelBL/Wheel");
        rearWheels[1] = transform.Find("WheelBR/Wheel");

        centerOfMass = transform.Find("CenterOfMass");
        wheels = new Wheel[frontWheels.Length + rearWheels.Length];
    }

    /// <summary>
    /// Slots follow the parent name: a name containing L goes to slot 0 (front) or 1 (rear), and
    /// the others go to 2 or 3, the order GetWheelType relies on. Every wheel is passed
    /// isFrontWheel true, so all of them get suspensionSpringFront.
    /// </summary>
    void SetupWheelColliders()
    {
        SetupWheelFrictionCurve();

        foreach (Transform wheelTf in frontWheels)
        {
            if (wheelTf.parent.name.IndexOf("L") != -1)
            {
                wheels[0] = SetupWheel(wheelTf, true);
            }
            else
            {
                wheels[2] = SetupWheel(wheelTf, true);
            }
        }

        foreach (Transform wheelTf in rearWheels)
        {
            if (wheelTf.parent.name.IndexOf("L") != -1)
            {
                wheels[1] = SetupWheel(wheelTf, true);
            }
            else
            {
                wheels[3] = SetupWheel(wheelTf, true);
            }
        }
    }

    /// <summary>
    /// Needs SetupPulleys to have run first. It applies the same two curves to every pulley
    /// collider.
    /// </summary>
    public void UpdatePulleys(WheelFrictionCurve forward, WheelFrictionCurve sideway)
    {
        foreach (Wheel pulley in pulleys)
        {
            pulley.collider.forwardFriction = forward;
            pulley.collider.sidewaysFriction = sideway;
        }
    }

    /// <summary>
    /// Builds a new curve from the first pulley's forward values, for a caller to adjust and hand
    /// back to UpdatePulleys.
    /// </summary>
    public WheelFrictionCurve GetPulleysForwardFriction()
    {
        WheelFrictionCurve wheelFC = pulleys[0].collider.forwardFriction;
        WheelFrictionCurve copyWheelFC = new WheelFrictionCurve()
        {
            asymptoteSlip = wheelFC.asymptoteSlip,
            asymptoteValue = wheelFC.asymptoteValue,
            extremumSlip = wheelFC.extremumSlip,
            extremumValue = wheelFC.extremumValue,
            stiffness = wheelFC.stiffness
        };
        return copyWheelFC;
    }

    public WheelFrictionCurve GetPulleysSidewayFriction()
    {
        WheelFrictionCurve wheelFC = pulleys[0].collider.sidewaysFriction;
        WheelFrictionCurve copyWheelFC = new WheelFrictionCurve()
        {
            asymptoteSlip = wheelFC.asymptoteSlip,
            asymptoteValue = wheelFC.asymptoteValue,
            extremumSlip = wheelFC.extremumSlip,
            extremumValue = wheelFC.extremumValue,
            stiffness = wheelFC.stiffness
        };
        return copyWheelFC;
    }

    /// <summary>
    /// Uses the same slot layout as the wheels. Pulleys reuse a WheelCollider already placed on a
    /// WC child of each pulley's parent, and they are not drive wheels.
    /// </summary>
    void SetupPulleys()
    {
        frontPulleys = new Transform[2];
        rearPulleys = new Transform[2];
        pulleys = new Wheel[frontPulleys.Length + rearPulleys.Length];
        frontPulleys[0] = transform.Find("PulleyFL/Wheel");
        frontPulleys[1] = transform.Find("PulleyFR/Wheel");
        rearPulleys[0] = transform.Find("PulleyBL/Wheel");
        rearPulleys[1] = transform.Find("PulleyBR/Wheel");

        foreach (Transform pulleyTf in frontPulleys)
        {
            if (pulleyTf.parent.name.IndexOf("L") != -1)
            {
                pulleys[0] = SetupPulley(pulleyTf);
            }
            else
            {
                pulleys[2] = SetupPulley(pulleyTf);
            }
        }

        foreach (Transform pulleyTf in rearPulleys)
        {
            if (pulleyTf.parent.name.IndexOf("L") != -1)
            {
                pulleys[1] = SetupPulley(pulleyTf);
            }
            else
            {
                pulleys[3] = SetupPulley(pulleyTf);
            }
        }
    }

    void SetupWheelFrictionCurve()
    {
        wfc = new WheelFrictionCurve();
        wfc.extremumSlip = 1;
        wfc.extremumValue = 2;
        wfc.asymptoteSlip = 2;
        wfc.asymptoteValue = 1;
        wfc.stiffness = 1f;
    }

    /// <summary>
    /// Creates a new collider object at the wheel's position and rotation, parented to the car. The
    /// collider radius is half the height of the CarWheel renderer's bounds.
    /// </summary>
    Wheel SetupWheel(Transform wheelTf, bool isFrontWheel)
    {
        Wheel wheel = null;
        GameObject wheelCollider = new GameObject(wheelTf.name + " Collider");

        Transform wheelColliderTransform = wheelCollider.transform;
        wheelColliderTransform.position = wheelTf.position;
        wheelColliderTransform.rotation = wheelTf.rotation;
        wheelColliderTransform.parent = transform;

        WheelCollider wheelColliderComponent = wheelCollider.AddComponent<WheelCollider>();
        wheelColliderComponent.suspensionDistance = suspensionRange;

        wheelColliderComponent.mass = wheelMass;

        JointSpring suspensionSpring = wheelColliderComponent.suspensionSpring;
        if (isFrontWheel)
        {
            suspensionSpring.spring = suspensionSpringFront;
        }
        else
        {
            suspensionSpring.spring = suspensionSpringRear;
        }
        suspensionSpring.damper = suspensionDamper;
        wheelColliderComponent.suspensionSpring = suspensionSpring;

        wheel = new Wheel();
        wheel.collider = wheelColliderComponent;
        wheel.wheelGraphic = wheelTf;
        wheel.tireGraphic = wheelTf.Find("CarWheel");
        wheelRadius = wheel.tireGraphic.renderer.bounds.size.y / 2f;
        wheel.collider.radius = wheelRadius;
        wheel.driveWheel = true;

        return wheel;
    }

    Wheel SetupPulley(Transform pulleyTf)
    {
        Wheel pulley = new Wheel();
        WheelCollider pulleyCollider = pulleyTf.parent.Find("WC").GetComponent<WheelCollider>();
        pulley.collider = pulleyCollider;
        pulley.wheelGraphic = pulleyTf;
        pulley.tireGraphic = pulleyTf.Find("PulleyWheel");
        pulley.collider.radius = pulleyCollider.radius;
        pulley.driveWheel = false;
        return pulley;
    }

    void SetupCenterOfMass()
    {
        if ((bool)centerOfMass)
        {
            rigidbody.centerOfMass = centerOfMass.localPosition;
        }
    }
    int wheelCount;
    void UpdateWheelGraphics(Vector3 relativeVelocity)
    {
        wheelCount = -1;
        foreach (Wheel wheel in wheels)
        {
            wheelCount++;
            WheelCollider wheelCollider = wheel.collider;
            WheelHit wheelHit = new WheelHit();
            // Skid sounds are set for each grounded wheel in turn, so the last wheel checked
            // decides the final sound state.
            if (wheelCollider.GetGroundHit(out wheelHit))
            {
                wheel.wheelVelo = rigidbody.GetPointVelocity(wheelHit.point);
                wheel.groundSpeed = wheel.wheelGraphic.InverseTransformDirection(wheel.wheelVelo);

                if (sound != null)
                {
                    // Skid volume is a tenth of the km/h speed, clamped to 0–1: 6 km/h gives 0.6,
                    // and 10 km/h or more gives 1.
                    if (instantSpeed > 5f)
                    {
                        sound.SkidLiner(true, Mathf.Clamp01(instantSpeed * .1f));

                        if (df != null)
                        {
                            Transform roadChild = df.curRoad;
                            RoadInfo ri = df.roadInfo;
                            if (roadChild != null && ri.info.ContainsKey(roadChild) && !rigidbody.isKinematic)
                            {
                                RoadModel rm = ri.info[roadChild];
                                if (rm.isCurve)
                                {
                                    sound.SkidCure(true, Mathf.Clamp01(instantSpeed * .1f));
                                }
                                else
                                {
                                    sound.SkidCure(false, 0);
                                }
                            }
                        }
                    }
                    else
                    {
                        sound.SkidLiner(false, 0);
                        sound.SkidCure(false, 0);
                    }
                }
            }
            else
            {
                // In the air, the graphic drops to the suspension limit below its collider. Its
                // stored velocity shrinks by 0.9 times a factor that falls as a grows and reaches
                // 0 at a = 5.
                wheel.wheelGraphic.position = wheelCollider.transform.position +
                    -wheelCollider.transform.up * suspensionRange;
                wheel.wheelVelo = wheel.wheelVelo * .9f *
                    (1.0f - Mathf.Clamp01(a * .2f));
                if (sound != null)
                {
                    sound.SkidLiner(false, 0);
                    sound.SkidCure(false, 0);
                }
            }

            if (wheel.driveWheel && wheel.tireGraphic)
            {
                int s = GetWheelType(wheel, wheels) == WheelType.Left ? 1 : -1;
                // The spin for this frame is ground speed over radius in rad/s, times deltaTime,
                // times Rad2Deg. Left-slot wheels turn with +1 and right-slot wheels with -1.
                wheel.tireGraphic.Rotate(s * Vector3.right * (wheel.groundSpeed.z / wheelRadius) * Time.deltaTime * Mathf.Rad2Deg);
            }
        }
    }

    void UpdatePulleyGraphics(Vector3 relativeVelocity)
    {
        wheelCount = -1;
        foreach (Wheel pulley in pulleys)
        {
            wheelCount++;
            WheelCollider pulleyCollider = pulley.collider;
            Transform t = pulley.wheelGraphic.parent.Find("WC");
            Vector3 dir = t.TransformDirection(-Vector3.up);
            // Pulleys spin only when a ray 1.5 radii long, cast down from their WC object, hits
            // something. The spin rate uses the whole body speed and wheelRadius, with the
            // opposite side signs to the wheels.
            if (Physics.Raycast(t.position, dir, out hit, pulleyCollider.radius * 1.5f))
            {
                if (pulley.tireGraphic)
                {
                    int s = GetWheelType(pulley, pulleys) == WheelType.Left ? -1 : 1;
                    pulley.tireGraphic.Rotate(s * Vector3.up * (relativeVelocity.magnitude / wheelRadius) * Time.deltaTime * Mathf.Rad2Deg);
                }

            }
        }
    }
    private RaycastHit hit;
    /// <summary>
    /// The side comes from the array position: indexes 0 and 1 are Left, 2 and 3 are Right, and any
    /// other index, including -1 when the wheel is absent, counts as Left.
    /// </summary>
    WheelType GetWheelType(Wheel wheel, Wheel[] wheels)
    {
        int index = wheels.ToList().IndexOf(wheel);
        if (index == 0 || index == 1)
        {
            return WheelType.Left;
        }
        else if (index == 2 || index == 3)
        {
            return WheelType.Right;
        }
        return WheelType.Left;
    }
    void UpdateFriction(Vector3 relativeVelocity)
    {
        // Grip falls with sideways speed squared. At 10 m/s sideways fv is 100, which gives
        // extremumValue 200 and asymptoteValue 100; from about 17.3 m/s both values are 0. The
        // same curve goes to both the forward and the sideways friction of all four wheels.
        float fv = relativeVelocity.x * relativeVelocity.x;
        wfc.extremumValue = Mathf.Clamp(300.0f - fv, 0, 300);
        wfc.asymptoteValue = Mathf.Clamp(150.0f - fv / 2.0f, 0, 150);

        foreach (Wheel wheel in wheels)
        {
            wheel.collider.sidewaysFriction = wfc;
            wheel.collider.forwardFriction = wfc;
        }
    }

    void FixedUpdate()
    {
        // instantSpeed is in km/h; showInstantSpeed scales it by rate and rounds it.
        Vector3 relativeVelocity = transform.InverseTransformDirection(rigidbody.velocity);
        instantSpeed = relativeVelocity.magnitude * 3600 / 1000;
        showInstantSpeed = Mathf.RoundToInt(instantSpeed * rate);
        UpdateFriction(relativeVelocity);
        // ApplyAccelerate runs before a can be cleared below, so it uses the value a had before
        // this step's control check.
        ApplyAccelerate(relativeVelocity);

        if (GameMatch.gameType == GameType.Control && myCar)
        {
            // For the player's own car in Control mode, acceleration drops to 0 while
            // RightTurn.down is false or the FinishHelper reports downSpeed.
            if (!RightTurn.down || GetComponent<FinishHelper>().downSpeed)
            {
                a = 0;
            }
        }
        rigidbody.AddForce(transform.forward * a / Time.timeScale, ForceMode.Acceleration);


        // Speed is measured again after the force is added, so LittleSpeed caps the new value.
        relativeVelocity = transform.InverseTransformDirection(rigidbody.velocity);
        instantSpeed = relativeVelocity.magnitude * 3600 / 1000;
        LittleSpeed();
    }
    float t1;
    float t2;
    float t_count;
    float a_rate;
    float n_sp;
    bool topSpeedFlag;

    void ApplyAccelerate(Vector3 relativeVelocity)
    {
        if (rigidbody.isKinematic)
        {
            return;
        }

        // The flag is set only when it is clear. Any step that does not set it clears the flag and
        // resets topVelocity to zero.
        if (Mathf.RoundToInt(instantSpeed) >= topSpeedHour && !topSpeedFlag)
        {
            topSpeedFlag = true;

            if (topVelocity == Vector3.zero)
            {
                topVelocity = rigidbody.velocity;
            }
        }
        else
        {
            topSpeedFlag = false;
            topVelocity = Vector3.zero;
        }

        if (topSpeedFlag)
        {
            try
            {
                // Rescales the velocity to the stored top-speed magnitude, with the ratio rounded
                // to three decimals.
                rigidbody.velocity *= (float)System.Math.Round(topVelocity.magnitude / rigidbody.velocity.magnitude, 3);
            }
            catch (System.SystemException)
            {
                return;
            }
        }

        float tempSpeed = relativeVelocity.magnitude;
        curSpeed = tempSpeed;
        // prevSpeed starts at -1 as a marker; the first call copies the current speed, so the
        // first recorded change is 0.
        if (prevSpeed == -1)
            prevSpeed = tempSpeed;
        cur_prev = curSpeed - prevSpeed;
        prev_cur = prevSpeed - curSpeed;
        prevSpeed = curSpeed;

        if (a != 0 && !topSpeedFlag)
        {
            // This is a divided by the physics rate and by timeScale, giving a speed step per
            // fixed step. For example, a = 5 with fixedDeltaTime 0.02 and timeScale 1 gives 0.1.
            float deltaForce = a / (1.0f / Time.fixedDeltaTime) / Time.timeScale;
            foreach (Wheel wheel in wheels)
            {
                WheelCollider wheelCollider = wheel.collider;
                WheelHit wheelHit = new WheelHit();
                // Only the first grounded wheel is used, because the loop breaks after it.
                if (wheelCollider.GetGroundHit(out wheelHit))
                {
                    // Acts only when the car slowed since the last step. On a piece whose
                    // RoadProperty curve direction is Down, the sign of the drop is flipped, so
                    // the car gains speed instead.
                    if (cur_prev < 0)
                    {
                        curSpeed = curSpeed + deltaForce;
                        Transform roadChild = GetComponent<DirectFixed>().curRoad;
                        if (roadChild == null || !GetComponent<DirectFixed>().roadInfo.info.ContainsKey(roadChild))
                            return;
                        if (roadChild.GetComponent<RoadProperty>().curveDirection == CurveDirection.Down)
                        {
                            cur_prev *= -1;
                        }
                        // For example, curSpeed 10 after deltaForce, cur_prev -0.2 and stallRate 2
                        // give glmajor 9.6 and su_rate 0.96, so the velocity is multiplied by
                        // 0.96. On a Down piece cur_prev becomes 0.2, giving 1.04. Zero or
                        // negative results leave the velocity unchanged.
                        float glmajor = curSpeed + cur_prev * stallRate;
                        if (System.Math.Round(curSpeed, 4) != 0 && System.Math.Round(glmajor, 4) != 0)
                        {
                            su_rate = (float)(System.Math.Round(glmajor, 4) / System.Math.Round(curSpeed, 4));
                            su_rate = (float)System.Math.Round(su_rate, 4);
                            if (su_rate > 0 && !rigidbody.isKinematic)
                            {
                                rigidbody.velocity = rigidbody.velocity * su_rate;
                                relativeVelocity = transform.InverseTransformDirection(rigidbody.velocity);
                            }
                        }
                    }
                    break;
                }
            }
        }
    }

    float  su_rate = 1;

    void Update()
    {
        Vector3 relativeVelocity = transform.InverseTransformDirection(rigidbody.velocity);
        UpdateWheelGraphics(relativeVelocity);
        UpdatePulleyGraphics(relativeVelocity);
    }

    float KiloMeterHourToMeterSecond(float value)
    {
        return value * 1000 / 3600;
    }

    float MeterSecondToKiloMeterHour(float value)
    {
        return value * 3600 / 1000;
    }

    /// <summary>
    /// A piecewise line: it runs from 10 at 0 down to 1 at 1, then follows 1.9 - 0.9n, so an input
    /// of 2 gives 0.1. Both parts meet at 1.
    /// </summary>
    private float EvaluateNormPower(float normPower)
    {
        if (normPower < 1f)
            return 10.0f - (normPower * 9f);
        return 1.9f - normPower * 0.9f;
    }


    /// <summary>
    /// Mathf.Sign returns 1 for zero, so zero counts as positive here.
    /// </summary>
    bool HaveTheSameSign(float first, float second)
    {
        if (Mathf.Sign(first) == Mathf.Sign(second))
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Caps the speed: above topSpeedHour the velocity is scaled to exactly that speed. For
    /// example, 36 km/h with a cap of 30 is multiplied by 30/36.
    /// </summary>
    void LittleSpeed()
    {
        if (!rigidbody.isKinematic)
        {
            if (instantSpeed > topSpeedHour)
            {
                rigidbody.velocity *= topSpeedHour / instantSpeed;
            }
        }
    }

    float curSpeed = -1;
    float prevSpeed = -1;

    /// <summary>
    /// Speed change over the last physics step in m/s, with both signs kept; ApplyAccelerate may
    /// flip the sign of cur_prev on Down pieces.
    /// </summary>
    public float cur_prev = -1;
    public float prev_cur = -1;
}
