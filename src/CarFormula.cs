/*
 * Adjusts the race car's acceleration, stall rate and body forces on each physics step, based on
 * the kind of road segment it is on. FixedUpdate runs a step about every 0.02 unscaled seconds and
 * looks up the current road's model and property. It calls ApplyAccelerate first, so the curve,
 * slope and straight routines can then add to or subtract from the raceCar.a it just set. Every
 * acceleration result goes to both raceCar.a and carEngine.a, and fixedAcc replaces it with a /
 * rate. The stability fields feed StabilityRate, FixResult and the controller coefficients written
 * to directFixed.
 */
using System.Collections;
using UnityEngine;

public class CarFormula : BaseGame
{
    /// <summary>
    /// Tuning inputs. curveStability is read through StabilityRate, and SetPulley can shift it
    /// while fixedFriction is on.
    /// </summary>
    public float slopeStability;
    public float linearStability;
    public float curveStability;
    public float aFactor;

    private Transform car;
    private CarEngine carEngine;
	/// <summary>
	/// Time.timeScale / 3.3, set once in Start. It scales speed in ApplyAccelerate and divides the
	/// fixed and base accelerations, so a later timeScale change is not reflected here.
	/// </summary>
	private float rate;	
    
    public bool fixedAcc;
    public float a;
	     
    public WheelFrictionCurve forward;
	public WheelFrictionCurve sideway;
	public bool fixedFriction;
	public float curveChange;
    /// <summary>
    /// A value of 0 means no baseline has been captured yet. SetPulley stores curveStability here
    /// before adding curveChange, and copies it back when fixedFriction is off.
    /// </summary>
    public float _oldCurveStability;

    private RoadModel roadModel;
    private RoadProperty roadProperty;

    public bool rateState = true;  
    private float countTime = 0.0f;
    /// <summary>
    /// Static, so every CarFormula instance shares it. StabilityRate reads it as a signed input.
    /// </summary>
    public static float stick = 0;
    protected override void Start()
    {
        base.Start();
        car = transform;
        carEngine = GetComponent<CarEngine>();
        rate = Time.timeScale / 3.3f;
        // These directFixed settings are forced on at start; mainFix is left alone and is toggled later by
        // WaitChang and CurveStability.
        directFixed.advFix = true;
        directFixed.fixStep = 1;
    }

    //driving force
    void ApplyAccelerate()
    {
        float A;
        //EndPoint Acc Speed = End Speed
        float UAcc = 4;
        float DAcc = 4;
        // LAcc = (4 - 0.7) * 8.33 / 8 ≈ 3.44, which is the square-root term at zero speed. With
        // timeScale 1 (rate ≈ 0.303), that term falls to zero once instantSpeed * 1000 * rate /
        // 3600 reaches LAcc * UAcc / 2 ≈ 6.87, i.e. instantSpeed ≈ 81.6. Above that speed only the
        // mass terms remain: aFactor * 100 / (2 * excelMass) + 200 / excelMass.
        float LAcc = (DAcc - 0.7f) * 8.33f / (2.0f * UAcc);
        //Calculate Acc
        A = Mathf.Sqrt(Mathf.Max(Mathf.Pow(LAcc, 2) - 2 * LAcc * raceCar.instantSpeed * 1000 * rate / 3600 / UAcc, 0)) * aFactor + aFactor * 100 / (2 * raceCar.excelMass) + 50 / raceCar.excelMass + 150 / raceCar.excelMass;

        // Whichever value is chosen is divided by rate. The routines FixedUpdate calls afterwards
        // start from this raceCar.a.
        if (fixedAcc)
        {
            carEngine.a = raceCar.a = a / rate;
        }
        else
        {
            carEngine.a = raceCar.a = A / rate;
        }
    }

    /// <summary>
    /// Sets stallRate only on curves; the slope and straight branches of FixedUpdate reset it to 0.
    /// Example: excelMass 300 and StabilityRate 100 give (1/300 + 9/100) * 7.5 - 0.5 ≈ 0.20.
    /// </summary>
    void LostSpeed()
    {
        float A;
        A = (1f / raceCar.excelMass + 9f / StabilityRate()) * 7.5f - 0.005f * StabilityRate();
        
        raceCar.stallRate = A;
    }

    void CurveAccelerate()
    {
        float A;
        // Builds on the raceCar.a set by ApplyAccelerate in this step. A StabilityRate of 130
        // leaves the factor at 1, and each point above or below changes it by 1%; then 27 /
        // StabilityRate is subtracted. Unlike ApplyAccelerate, this result is not divided by rate.
        A = raceCar.a * (1f + (StabilityRate() - 130) * 0.01f) - 27f / StabilityRate();
        if (fixedAcc)
        {
            carEngine.a = raceCar.a = a / rate;
        }
        else
        {
            carEngine.a = raceCar.a = A;
        }
    }

    void LinearStability()
    {
        // WaitChang sets directFixed.mainFix after a delay only if the car is still on a straight road;
        // CurveStability clears it again.
        if (!directFixed.mainFix)
            StartCoroutine(WaitChang());
        // The drag term grows with speed squared over linearStability squared and is weighted by
        // mass and by FixResult of the speed-to-top-speed ratio. It is then subtracted from the
        // current acceleration.
        float A = FixResult(raceCar.instantSpeed / raceCar.topSpeedHour) * raceCar.excelMass * (raceCar.instantSpeed / linearStability * 10f) / linearStability - 0.003f * linearStability + 0.005f * raceCar.excelMass;
        float A2 = A;
        float Result = raceCar.a - A2;

        if (fixedAcc)
        {
            carEngine.a = raceCar.a = a / rate;
        }
        else
        {
            carEngine.a = raceCar.a = Result;
        }
    }

    IEnumerator WaitChang()
    {
        // WaitForSeconds counts scaled time, so multiplying by timeScale makes the wait about one
        // unscaled second.
        yield return new WaitForSeconds(1 * Time.timeScale);
        // The road is checked after the wait, so mainFix is set only if the current road at that
        // moment is a known straight segment.
        if (roadInfo.info.ContainsKey(directFixed.curRoad) && roadInfo.info[directFixed.curRoad].isLiner)
            directFixed.mainFix = true;
    }

    /// <summary>
    /// Several formulas divide by this result, so a curveStability of 0 makes them produce
    /// infinities.
    /// </summary>
    float StabilityRate()
    {
        if (rateState)
        {
            float returnRate = 0;
            float cR = 0.2f;
            float cL = 0.5f;
            float oR = 1;
            if (roadProperty.curveFace == CurveFace.Right)
            {
                cR = 1.0f;
                oR = 0.17f;
            }
            float AbsL = Mathf.Abs(cR - cL);
            float AbsR = Mathf.Abs(oR - cL);
            float f = stick;
            if (f < 0)
            {
                f = Mathf.Abs(f);
                if (roadProperty.curveFace == CurveFace.Right)
                {
                    float result = AbsL * f;
                    returnRate = cL + result;
                }
                else
                {
                    float result = AbsL * f;
                    returnRate = cL - result;
                }
            }
            else
            {
                if (roadProperty.curveFace == CurveFace.Right)
                {
                    float result = AbsR * f;
                    returnRate = cL - result;
                }
                else
                {
                    float result = AbsR * f;
                    returnRate = cL + result;
                }

            }
            if (RightTurn.down)
            {
                returnRate = 1.0f;
            }
            else
            {
                returnRate = 1;
            }
            return curveStability * returnRate;
        }
        else
        {
            return curveStability;
        }
    }

    /// <summary>
    /// Returns 0.3 times TouchValue.value; XTorque applies it as a roll torque.
    /// </summary>
    float SlantRate()
    {
        float returnRate = 0;
        float c = 0.3f;
        float touch = TouchValue.value;
        returnRate = c * touch;
        return returnRate;
    }

    void CurveStability()
    {
        // Indexes roadInfo.info directly, so it relies on FixedUpdate's ContainsKey check having
        // run first.
        float radius = roadInfo.info[directFixed.curRoad].radius;
        float radiusHeavyValue = 0;

        // Radius below 1.5 gives weight 1.7, radius from 2 up to 4 gives 1, and any other radius
        // gives 0.6.
        if (radius < 1.5f) 
        {
            radiusHeavyValue = 1.7f; 
        }
        else if (radius >= 2 && radius < 4)
        {
            radiusHeavyValue = 1f;
        }
        else
        {
            radiusHeavyValue = 0.6f;
        }

        // The slant torque is applied only while GameMatch.carAngle is at most 120.
        if (GameMatch.carAngle <= 120)
        {
            float slantValue = 0f;
            if (GameMatch.gameType == GameType.Control)
            {
                slantValue = raceCar.instantSpeed / 
                    (StabilityRate() *  (0.1f * raceCar.excelMass)) * radiusHeavyValue + 

                    0.4f / radius * (raceCar.instantSpeed / StabilityRate()) * 0.3f +

                    0.4f / radius * 0.1f +

                    5 / StabilityRate() - 0.0013f * StabilityRate();
            }
            else
            {
                // Outside Control mode the formula depends on the speed band. The first band ends
                // at 14 * (StabilityRate / 100 + excelMass / 120), and the second band runs from
                // there up to showInstantSpeed 37.
                if(raceCar.showInstantSpeed <= 14*(StabilityRate()/100+raceCar.excelMass/120)){
                    slantValue = raceCar.instantSpeed * 20 / (StabilityRate() * (0.7f * raceCar.excelMass)) * radiusHeavyValue +

                     0.1f / radius * (raceCar.instantSpeed / StabilityRate()) * 0.3f +

                     0.01f * raceCar.instantSpeed +

                     10 / StabilityRate();
                }else if(raceCar.showInstantSpeed > 14*(StabilityRate()/100+raceCar.excelMass/120) && raceCar.showInstantSpeed <=37){
                  
                    slantValue = raceCar.instantSpeed * 170 / (StabilityRate() * (0.8f * raceCar.excelMass)) * radiusHeavyValue +

                    0.8f / radius * (raceCar.instantSpeed / StabilityRate()) * 0.4f +

                    0.025f * raceCar.instantSpeed +

                    10 / StabilityRate();
                }else {
                     // Speeds above both that limit and 37 use a negated expression, so the torque
                     // turns the other way.
                     slantValue = -1*(raceCar.instantSpeed * 100 / (StabilityRate() * (0.7f * raceCar.excelMass)) * radiusHeavyValue +

                    0.1f / radius * (raceCar.instantSpeed / StabilityRate()) * 0.4f +

                    0.1f * raceCar.instantSpeed -

                    80 / StabilityRate());
                }
                
            }

            // Right-facing curves give -1, so the torque sign flips with the side of the curve.
            int direction = directFixed.curRoad.GetComponent<RoadProperty>().curveFace == CurveFace.Right? -1 : 1;

            if (raceCar.instantSpeed != 0 && !roadInfo.info[directFixed.curRoad].isSlope)
            {
                // localUp actually holds the car's forward axis, so the torque rolls the car about
                // its direction of travel. It is skipped when the car is stationary or on a slope
                // segment.
                Vector3 localUp = car.TransformDirection(Vector3.forward);
                GetComponent<Rigidbody>().AddTorque(localUp *
                                                    slantValue * 0.33f *
                                                    direction);

            }
        }

        float result = raceCar.instantSpeed * 50 / (4 * StabilityRate() * raceCar.excelMass) + 0.05f / StabilityRate();

        // Clearing mainFix on every curve step lets LinearStability start the WaitChang delay
        // again after the curve.
        directFixed.mainFix = false;
        Vector3 direDown = car.TransformDirection(Vector3.up);
        Vector3 biluVecitor = direDown * result * 0.4f;
        // Only the world-y part of the scaled up vector is kept, with x and z set to zero, and it
        // is applied as a world-space force. For an upright car this is an upward push of 0.4 *
        // result.
        Vector3 force = new Vector3(biluVecitor.y * 0, biluVecitor.y, 0);
        GetComponent<Rigidbody>().AddForce(force);
    }

    void SlopeStability()
    {
        // Down segments give direction 0, which drops the mass term so only slopeStability
        // contributes. Other slopes subtract 1.5 * excelMass inside the bracket.
        int direction = directFixed.curRoad.GetComponent<RoadProperty>().curveDirection == CurveDirection.Down ? 0 : -1;

        float result = (1.5f * raceCar.excelMass * direction + 3.5f * slopeStability) * 0.013f + 0.01f * slopeStability;
        float result2 = result;
        float Result = raceCar.a + result2;
        if (fixedAcc)
        {
            carEngine.a = raceCar.a = a / rate;
        }
        else
        {
            carEngine.a = raceCar.a = Result;
        }
    }

    void SlopeAccelerate()
    {
        // Downhill adds 2 * excelMass / slopeStability * 0.6 and uphill subtracts it. Example:
        // mass 300 and slopeStability 400 give ±0.9.
        int direction = directFixed.curRoad.GetComponent<RoadProperty>().curveDirection == CurveDirection.Down ? 1 : -1;

        float result = 2 * raceCar.excelMass / slopeStability * 0.6f * direction;
        float Result = raceCar.a + result;
        if (fixedAcc)
        {
            carEngine.a = raceCar.a = a / rate;
        }
        else
        {
            carEngine.a = raceCar.a = Result;
        }
    }

    /// <summary>
    /// Piecewise weight of the speed ratio: 1.25 up to 0.3, easing down to 1 at 0.8, flat at 1 to
    /// 0.9, falling to 0.55 at 1.2, then 0.55. The pieces join continuously; for example, 0.5 gives
    /// 0.09 + 1 = 1.09. A NaN ratio matches no branch and yields 0.
    /// </summary>
    private float FixResult(float result)
    {
        float value = 0;
        if (result <= 0.3f)
        {
            value = 1.25f;
        }
        if(result > 0.3f && result <= 0.8f)
        {
            value = Mathf.Pow(result -0.8f,2) + 1f;
        }
        if (result > 0.8f && result <= 0.9f)
        {
            value =1f;
        }
        if(result > 0.9f && result <=1.2f)
        {
            value = -5 * Mathf.Pow(result - 0.9f, 2) + 1;
        }
        if(result >1.2f)
        {
            value = 0.55f;
        }
        return value;
    }

    /// <summary>
    /// Both built curves use extremum 20000 at slip 1 and asymptote 10000 at slip 2. They are
    /// applied only when fixedFriction is off; otherwise the forward and sideway fields are used.
    /// </summary>
    void SetPulley()
    {
        WheelFrictionCurve forwardFriction = raceCar.GetPulleysForwardFriction();
        forwardFriction.extremumSlip = 1f;
        forwardFriction.extremumValue = 20000;
        forwardFriction.asymptoteSlip = 2f;
        forwardFriction.asymptoteValue = 10000;

        // Friction Curve Param For Sideway

        WheelFrictionCurve sidewayFriction = raceCar.GetPulleysSidewayFriction();
        sidewayFriction.extremumSlip = 1f;
        sidewayFriction.extremumValue = 20000;
        sidewayFriction.asymptoteSlip = 2f;
        sidewayFriction.asymptoteValue = 10000;

        if(fixedFriction)
        {
            // The baseline is captured once, so curveChange is always added to the original value
            // rather than compounding.
            if (_oldCurveStability == 0)
                _oldCurveStability = curveStability;
            curveStability = _oldCurveStability + curveChange;
            raceCar.UpdatePulleys(forward, sideway);
        }
        else
        {
            if (_oldCurveStability != 0)
                curveStability = _oldCurveStability;
            raceCar.UpdatePulleys(forwardFriction, sidewayFriction);
        }
    }

    /// <summary>
    /// Rolls the car about its forward axis by SlantRate.
    /// </summary>
    void XTorque()
    {
        Vector3 localUp = car.TransformDirection(Vector3.forward);
        GetComponent<Rigidbody>().AddTorque(localUp * SlantRate());
    }
    /// <summary>
    /// Returns the angle in degrees, 0 to 180, between the car's right axis and the current road
    /// triangle's direction. It returns 0 when no known road is under the car.
    /// </summary>
    float GetCarAngle()
    {
        Vector3 CarDirection = transform.TransformDirection(Vector3.right);
        Vector3 RoadDirection = Vector3.zero;
        if (directFixed.curRoad && roadInfo.info.ContainsKey(directFixed.curRoad))
        {
            // roadInfo.CountABC returns vertex indices in x and y; the road direction runs from vertex x
            // to vertex y of the current triangle.
            Mesh Mesh = directFixed.curRoad.GetComponent<MeshFilter>().mesh;
            Vector3 A = roadInfo.CountABC(Mesh, directFixed.curTriangleIndex, roadInfo.info[directFixed.curRoad].roadDirection);
            RoadDirection = directFixed.curRoad.TransformPoint(Mesh.vertices[(int)A.y]) - directFixed.curRoad.TransformPoint(Mesh.vertices[(int)A.x]);
            return Vector3.Angle(CarDirection, RoadDirection);
        }
        return 0;
    }

    /// <summary>
    /// Uses only fields. Example: curveStability 500 and linearStability 500 give middleFixMu 2,
    /// and excelMass 400 gives advFixMu 1.
    /// </summary>
    void AdvStabilityController(RoadModel roadModel)
    {
        float c = raceCar.excelMass;
        directFixed.middleFixMu = (curveStability + linearStability - 900) * 0.02f;
        directFixed.advFixMu = (c - 350) * 0.02f;
    }

    void FixedUpdate()
    {
        // A call that runs a step does not add time. So at most one step happens per FixedUpdate,
        // and leftover time above 0.02 carries over.
        if (countTime > 0.02f)
        {
            countTime-=0.02f;
            Transform nowRoad = directFixed.curRoad;

            // A kinematic body has its acceleration zeroed and skips all road logic.
            if (raceCar.GetComponent<Rigidbody>().isKinematic)
                raceCar.a = 0;
            if (nowRoad != null && roadInfo.info.ContainsKey(nowRoad)
                && !raceCar.GetComponent<Rigidbody>().isKinematic)
            {
                roadModel = roadInfo.info[nowRoad];
                roadProperty = nowRoad.GetComponent<RoadProperty>();

                ApplyAccelerate();
                // The three checks are independent, so a segment flagged with more than one type
                // gets each adjustment in turn, all building on the same raceCar.a.
                if (roadModel.isCurve)
                {   
                    
                    // Body forces apply only to myCar, while stall rate and curve acceleration
                    // apply to every car.
                    if (myCar)
                    {
                        CurveStability();
                    }
                    LostSpeed();
                    CurveAccelerate();
                }
                if (roadModel.isSlope)
                {
                    SlopeStability();
                    SlopeAccelerate();
                    raceCar.stallRate = 0;
                }
                if (roadModel.isLiner)
                {
                    LinearStability();
                    raceCar.stallRate = 0;
                }
                
                AdvStabilityController(roadModel);
            }     
        }
        else countTime += Time.deltaTime / Time.timeScale;
    }

}
