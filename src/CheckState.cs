/*
 * Runs race checks on the car each time Check is called, and charges electricity and durability
 * costs. When abled and check are set, four position checks run. Each one calls resetCar.Reset
 * with a code from 0 to 5 when the car is off road, jumps tracks or roads, faces backwards, or
 * moves slowly for too long. When abled is false the timers are cleared instead. SpendEleAndEndure
 * runs on every call; while spendState is set, it charges power over time and durability over
 * distance, and ends this car's game when either one reaches zero.
 */
using UnityEngine;

[RequireComponent(typeof(RoadInfo), typeof(InKnownDirection), typeof(DirectFixed))]
public class CheckState : BaseGame
{

    /// <summary>
    /// Track-index gap at or beyond which a move counts as skipping ahead, both within one road and
    /// across a road boundary.
    /// </summary>
    private const int standard = 8;

    public bool abled = true;

    public bool check = true;

    /// <summary>
    /// Seconds spent off the road, measured roughly in real time because deltaTime is divided by
    /// timeScale.
    /// </summary>
    private float notInRoadTime = 0;

    private float overTurnTime = 0;

    private Vector3 prev_point = Vector3.zero;

    /// <summary>
    /// Enables SpendEleAndEndure. It is cleared once power or durability runs out.
    /// </summary>
    [System.NonSerialized]
    public bool spendState = false;

    /// <summary>
    /// Running total of power used, clamped to the car's current power.
    /// </summary>
    [System.NonSerialized]
    public float spendPower = 0;

    [System.NonSerialized]
    public float spendDura = 0;

    /// <summary>
    /// Added back when computing remaining power. addDura does the same for durability.
    /// </summary>
    [System.NonSerialized]
    public int addPower = 0;

    [System.NonSerialized]
    public int addDura = 0;

    /// <summary>
    /// Seconds since power was last charged. Charges happen in whole-second steps, and the fraction
    /// is kept.
    /// </summary>
    private float spendTime = 0;

    private bool down_speed = false;

    /// <summary>
    /// Distance travelled since durability was last charged.
    /// </summary>
    private float distance;

    private bool down_st = false;

    /// <summary>
    /// Check this instance.
    /// </summary>
    public void Check()
    {
        if (abled)
        {
            if (check)
            {
                CheckNotInRoad();
                CheckInOtherRoad();
                CheckOverTurning();
                CheckErrorDirection();
            }
        }
        else
        {
            notInRoadTime = 0;
            overTurnTime = 0;
        }
        // Runs even when the checks are disabled, so costs keep accruing while spendState is set.
        SpendEleAndEndure();
    }

    /// <summary>
    /// 检测是否在赛道内
    /// </summary>
    private void CheckNotInRoad()
    {
        if (!rigidbody.isKinematic)
        {
            // A missing road, or one named Terrain, counts as off track.
            if (directFixed.curRoad == null || directFixed.curRoad.name == "Terrain")
            {
                if (notInRoadTime > 2)
                {
                    // Subtracting 2 instead of zeroing keeps the overshoot for the next count.
                    notInRoadTime -= 2;
                    resetCar.Reset(directFixed.resetRoad, 0);
                }
                else
                {
                    notInRoadTime += Time.deltaTime / Time.timeScale;
                }
                // Returning keeps the timer running while off track. Every other case, including a
                // kinematic body, clears it below.
                return;
            }
        }
        notInRoadTime = 0;
    }

    /// <summary>
    /// 检测是否在其它的赛道上
    /// </summary>
    private void CheckInOtherRoad()
    {
        // Both roads must be known to roadInfo, otherwise no check is made on this call.
        if (!rigidbody.isKinematic && directFixed.curRoad && roadInfo.info.ContainsKey(directFixed.curRoad) && directFixed.prevRoad && roadInfo.info.ContainsKey(directFixed.prevRoad))
        {
            int curRoadIndex = roadInfo.GetRoadIndex(directFixed.curRoad);
            int preRoadIndex = roadInfo.GetRoadIndex(directFixed.prevRoad);
            if (curRoadIndex == preRoadIndex)
            {
                int curTrackIndex = roadInfo.GetTrackIndex(directFixed.curRoad);
                int prevTrackIndex = roadInfo.GetTrackIndex(directFixed.prevRoad);
                // For example, moving from track 3 to track 12 on one road is a gap of 9, which is
                // at least standard and triggers reset code 5.
                if (Mathf.Abs(curTrackIndex - prevTrackIndex) >= standard)
                {
                    resetCar.Reset(directFixed.resetRoad, 5);
                }
            }
            else
            {
                // Road indices run from 1 to 4 and wrap, so after road 4 the expected next road is
                // 1.
                int roadIndex = preRoadIndex + 1 > 4 ? 1 : preRoadIndex + 1;
                if (curRoadIndex == roadIndex)
                {
                    Debug.Log("::" + directFixed.curRoad.name + ":" + directFixed.prevRoad.name + ":" + directFixed.resetRoad.name);
                    int curTrackIndex = roadInfo.GetTrackIndex(directFixed.curRoad);
                    int prevTrackIndex = roadInfo.GetTrackIndex(directFixed.prevRoad);
                    // The gap is the tracks left on the previous road plus the index on the new
                    // one. With 20 tracks, going from track 18 to track 3 gives 20 - 18 + 3 = 5.
                    int dis = RoadInfo.singleTrackCount[preRoadIndex - 1] - prevTrackIndex + curTrackIndex;
                    if (dis >= standard)
                    {
                        resetCar.Reset(directFixed.resetRoad, 5);
                    }
                    else
                    {
                        // With the same numbers, 3 < 18, the difference of 15 exceeds 5, and 18 is
                        // above 20 - 10, so this empty branch is taken and no reset happens. A
                        // crossing that fails any of these tests resets with code 1.
                        if (curTrackIndex < prevTrackIndex && Mathf.Abs(curTrackIndex - prevTrackIndex) > 5 && prevTrackIndex > RoadInfo.singleTrackCount[preRoadIndex - 1] - 10)
                        {
                        }
                        else
                        {
                            resetCar.Reset(directFixed.resetRoad, 1);
                        }
                    }
                }
                else
                {
                    // Landing on any road other than the next one resets with code 2.
                    resetCar.Reset(directFixed.resetRoad, 2);
                }
            }
        }
    }


    /// <summary>
    /// 检测方向错误
    /// </summary>
    private void CheckErrorDirection()
    {
        Vector3 carDirection = transform.TransformDirection(Vector3.forward);
        Vector3 roadDirection = Vector3.zero;
        if (directFixed.curRoad && roadInfo.info.ContainsKey(directFixed.curRoad))
        {
            Mesh mesh = directFixed.curRoad.GetComponent<MeshFilter>().mesh;
            Vector3 ABC = roadInfo.CountABC(mesh, directFixed.curTriangleIndex, roadInfo.info[directFixed.curRoad].roadDirection);
            // The road heading runs from triangle vertex x to vertex z as given by CountABC, both
            // taken in world space.
            roadDirection = directFixed.curRoad.TransformPoint(mesh.vertices[(int)ABC.z]) - directFixed.curRoad.TransformPoint(mesh.vertices[(int)ABC.x]);
            float angle = Vector3.Angle(carDirection, roadDirection);
            // Facing 90 degrees or more away from that heading resets with code 3. Unlike the
            // other checks, this one ignores isKinematic.
            if (angle >= 90.0f)
            {
                resetCar.Reset(directFixed.resetRoad, 3);
            }
        }
    }

    /// <summary>
    /// 检测是否翻车
    /// </summary>
    private void CheckOverTurning()
    {
        if (!rigidbody.isKinematic)
        {
            // Speed under 1 unit per second for more than 2 seconds resets with code 4 and
            // restarts the timer.
            if (rigidbody.velocity.magnitude < 1)
            {
                overTurnTime += Time.deltaTime / Time.timeScale;
            }
            else
            {
                overTurnTime = 0;
            }
            if (overTurnTime > 2)
            {
                overTurnTime = 0;
                resetCar.Reset(directFixed.resetRoad, 4);
            }
        }
        else
        {
            overTurnTime = 0;
        }
    }

    /// <summary>
    /// 检测赛车的耗电和耐久消耗
    /// </summary>
    private void SpendEleAndEndure()
    {
        if (spendState)
        {
            //耗电
            if (spendTime > 1)
            {
                // Values come from carModel when it is set, and from _carModel otherwise.
                float maxPower = carModel != null ? carModel.MaxPower : _carModel.MaxPower;
                float ele = carModel != null ? carModel.Power : _carModel.Power;
                float greenPower = carModel != null ? carModel.GreenPower : _carModel.GreenPower;
                // For example, spendTime 1.02 and greenPower 20 give 1.02 × 0.8 / 4 = 0.204 power.
                float power = (spendTime * (1 - greenPower / 100)) / 4;
                spendPower += power;
                // Clamping to ele lets the remaining value reach exactly 0 when addPower is 0,
                // which the equality test below depends on.
                spendPower = spendPower > ele ? ele : spendPower;
                DailyTaskCheck.powerCount += power;
                float remainingEle = ele - spendPower + addPower;
                // Ending the run stops FinishHelper, dispatches OverGame with code 1, disables
                // CarFormula, zeroes raceCar.a, and turns spending off so this block runs only
                // once.
                if (remainingEle == 0)
                {
                    finishHelper.stop = true;
                    Messenger.DispatchEvent<Transform, int>(FinishHelper.OverGame, transform, 1);
                    raceCar.GetComponent<CarFormula>().enabled = false;
                    raceCar.a = 0;
                    spendState = false;
                }
                // Subtracting one second instead of resetting keeps the fraction for the next
                // charge.
                spendTime--;
            }
            else
            {
                spendTime += Time.deltaTime / Time.timeScale;
            }

            // Vector3.zero marks the start point as not yet recorded.
            if (prev_point == Vector3.zero)
            {
                prev_point = transform.position;
            }
            if (abled)
            {
                if (distance > 1)
                {
                    // Skill 1509 is checked each time a durability charge is made.
                    skillHelper.CheckAutoSkillById(1509);
                    float maxDura = carModel != null ? carModel.MaxDura : _carModel.MaxDura;
                    float dura = carModel != null ? carModel.Dura : _carModel.Dura;
                    float greenDura = carModel != null ? carModel.GreenDura : _carModel.GreenDura;
                    // For example, distance 1.2 and greenDura 0 give 1.2 × 1 / 80 = 0.015
                    // durability.
                    float duraCost = distance * ((1 - greenDura / 100) / 80);
                    spendDura += duraCost;
                    spendDura = spendDura > dura ? dura : spendDura;
                    DailyTaskCheck.duraCount += duraCost;
                    float remainingDura = dura - spendDura + addDura;
                    if (remainingDura == 0)
                    {
                        finishHelper.stop = true;
                        Messenger.DispatchEvent<Transform, int>(FinishHelper.OverGame, transform, 1);
                        raceCar.GetComponent<CarFormula>().enabled = false;
                        raceCar.a = 0;
                        spendState = false;
                    }
                    // On this call prev_point is not moved, so the travel since then is counted on
                    // the next call.
                    distance = 0;
                }
                else
                {
                    distance += Vector3.Distance(prev_point, transform.position);
                    prev_point = transform.position;
                }
            }
        }
    }
}
