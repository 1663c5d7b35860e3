/*
 * Animates up to four car parts along waypoint paths with iTween. Unless a race is running, Start
 * first sets each part's first waypoint from that part, and with defLast it then places the parts
 * at their last waypoint. BeginTween sends each part that is present forward along its whole path,
 * with its own time and delay. CloseByStep sends the parts back over the first three waypoints in
 * reverse, with fixed staggered delays. The tweened flag pairs the two calls, so each one runs
 * only after the other has.
 */
using UnityEngine;

public class InstallCarAnime : MonoBehaviour
{
    /// <summary>
    /// Waypoint arrays, one per part. CloseByStep reads indexes 0 to 2 of all four arrays, so each
    /// array needs at least three entries for the return to run.
    /// </summary>
    public Transform[] cpuPath;
    public Transform[] batteryPath;
    public Transform[] geartCoverPath;
    public Transform[] carChassisPath;

    public GameObject cpu;
    public GameObject battery;
    public GameObject geartCover;
    public GameObject carChassis;

    /// <summary>
    /// When true, Start finishes by calling ToLastPoint, so the parts begin at the end of their
    /// paths.
    /// </summary>
    public bool defLast = false;

    /// <summary>
    /// BeginTween sets this and CloseByStep clears it. While it is true BeginTween does nothing,
    /// and while it is false CloseByStep does nothing.
    /// </summary>
    public bool tweened = false;

    /// <summary>
    /// Length in seconds of each part's tween, used both for the forward move and for the return.
    /// </summary>
    public float cpuTime = 3;
    public float batteryTime = 3;
    public float geartCoverTime = 3;
    public float carChassisTime = 3;

    /// <summary>
    /// Seconds before each part's forward tween starts. CloseByStep ignores these and uses its own
    /// delays.
    /// </summary>
    public float cpuDelay = 0;
    public float batteryDelay = 0;
    public float geartCoverDelay = 0;
    public float carChassisDelay = 0;

    private int step = 1;

    void Start()
    {
        // During a race no waypoint is moved and ToLastPoint is skipped.
        if (GameMatch.isRacing)
        {
            return;
        }
        // Index 0 is read before the null checks, so every path array needs an element 0 even when
        // its part is unset.
        Transform f_cpuPath = cpuPath[0];
        Transform f_batteryPath = batteryPath[0];
        Transform f_geartCoverPath = geartCoverPath[0];
        Transform f_carChassisPath = carChassisPath[0];

        if (cpu)
        {
            // The waypoint's local position comes from Utils.ObjToObjVector3 of the part. The
            // negated x and z are then passed to Utils.SetX and Utils.SetZ, and y keeps the
            // computed value.
            f_cpuPath.localPosition = Utils.ObjToObjVector3(cpu.transform, f_cpuPath);
            Utils.SetX(f_cpuPath, f_cpuPath.localPosition.x * -1);
            Utils.SetZ(f_cpuPath, f_cpuPath.localPosition.z * -1);
        }

        if (battery)
        {
            f_batteryPath.localPosition = Utils.ObjToObjVector3(battery.transform, f_batteryPath);
            Utils.SetX(f_batteryPath, f_batteryPath.localPosition.x * -1);
            Utils.SetZ(f_batteryPath, f_batteryPath.localPosition.z * -1);
        }

        if (geartCover)
        {
            f_geartCoverPath.localPosition = Utils.ObjToObjVector3(geartCover.transform, f_geartCoverPath);
            Utils.SetX(f_geartCoverPath, f_geartCoverPath.localPosition.x * -1);
            Utils.SetZ(f_geartCoverPath, f_geartCoverPath.localPosition.z * -1);
        }

        if (carChassis)
        {
            f_carChassisPath.localPosition = Utils.ObjToObjVector3(carChassis.transform, f_carChassisPath);
            Utils.SetX(f_carChassisPath, f_carChassisPath.localPosition.x * -1);
            Utils.SetZ(f_carChassisPath, f_carChassisPath.localPosition.z * -1);
        }

        if (defLast)
        {
            ToLastPoint();
        }
    }

    void OnDrawGizmos()
    {
    }

    public void BeginTween()
    {
        if (tweened)
        {
            return;
        }
        tweened = true;

        if (cpu)
        {
            // Moves along the whole path, from the first waypoint to the last, easing in and out.
            iTween.MoveTo(cpu, iTween.Hash("path", cpuPath, "time", cpuTime, "delay", cpuDelay, "easetype", iTween.EaseType.easeInOutCubic));
        }

        if (battery)
        {
            iTween.MoveTo(battery, iTween.Hash("path", batteryPath, "time", batteryTime, "delay", batteryDelay, "easetype", iTween.EaseType.easeInOutCubic));
        }

        if (geartCover)
        {
            iTween.MoveTo(geartCover, iTween.Hash("path", geartCoverPath, "time", geartCoverTime, "delay", geartCoverDelay, "easetype", iTween.EaseType.easeInOutCubic));
        }

        if (carChassis)
        {
            iTween.MoveTo(carChassis, iTween.Hash("path", carChassisPath, "time", carChassisTime, "delay", carChassisDelay, "easetype", iTween.EaseType.easeInOutCubic));
        }
    }

    public void CloseByStep()
    {
        if (!tweened)
        {
            return;
        }
        // The reversed copies hold only the first three waypoints: index 2 becomes the start and
        // index 0 the end. With a four-point path, the return path therefore begins at the third
        // point, not the last.
        Transform[] f_cpuPath = new Transform[3];
        Transform[] f_batteryPath = new Transform[3];
        Transform[] f_geartCoverPath = new Transform[3];
        Transform[] f_carChassisPath = new Transform[3];

        f_cpuPath[0] = cpuPath[2];
        f_batteryPath[0] = batteryPath[2];
        f_geartCoverPath[0] = geartCoverPath[2];
        f_carChassisPath[0] = carChassisPath[2];

        f_cpuPath[1] = cpuPath[1];
        f_batteryPath[1] = batteryPath[1];
        f_geartCoverPath[1] = geartCoverPath[1];
        f_carChassisPath[1] = carChassisPath[1];

        f_cpuPath[2] = cpuPath[0];
        f_batteryPath[2] = batteryPath[0];
        f_geartCoverPath[2] = geartCoverPath[0];
        f_carChassisPath[2] = carChassisPath[0];

        if (cpu)
        {
            // The return delays are fixed: cpu at 0, battery at 0.3, gear cover at 0.6 and chassis
            // at 1 second, so the parts leave one after another.
            iTween.MoveTo(cpu, iTween.Hash("path", f_cpuPath, "time", cpuTime, "delay", 0, "easetype", iTween.EaseType.easeInOutCubic));
        }

        if (battery)
        {
            iTween.MoveTo(battery, iTween.Hash("path", f_batteryPath, "time", batteryTime, "delay", 0.3f, "easetype", iTween.EaseType.easeInOutCubic));
        }

        if (geartCover)
        {
            iTween.MoveTo(geartCover, iTween.Hash("path", f_geartCoverPath, "time", geartCoverTime, "delay", 0.6f, "easetype", iTween.EaseType.easeInOutCubic));
        }

        if (carChassis)
        {
            iTween.MoveTo(carChassis, iTween.Hash("path", f_carChassisPath, "time", carChassisTime, "delay", 1f, "easetype", iTween.EaseType.easeInOutCubic));
        }

        // This is cleared at once, so BeginTween is allowed again right away, even while the parts
        // are still moving back.
        tweened = false;
    }

    void ToLastPoint()
    {
        if (cpu)
        {
            // Places the part using Utils.ObjToObjVector3 of its path's last waypoint and then
            // negates x and z. These are the same steps Start uses, but with the two arguments the
            // other way round.
            cpu.transform.localPosition = Utils.ObjToObjVector3(cpuPath[cpuPath.Length - 1], cpu.transform);
            Utils.SetX(cpu.transform, cpu.transform.localPosition.x * -1);
            Utils.SetZ(cpu.transform, cpu.transform.localPosition.z * -1);
        }

        if (battery)
        {
            battery.transform.localPosition = Utils.ObjToObjVector3(batteryPath[batteryPath.Length - 1], battery.transform);
            Utils.SetX(battery.transform, battery.transform.localPosition.x * -1);
            Utils.SetZ(battery.transform, battery.transform.localPosition.z * -1);
        }

        if (geartCover)
        {
            geartCover.transform.localPosition = Utils.ObjToObjVector3(geartCoverPath[geartCoverPath.Length - 1], geartCover.transform);
            Utils.SetX(geartCover.transform, geartCover.transform.localPosition.x * -1);
            Utils.SetZ(geartCover.transform, geartCover.transform.localPosition.z * -1);
        }

        if (carChassis)
        {
            carChassis.transform.localPosition = Utils.ObjToObjVector3(carChassisPath[carChassisPath.Length - 1], carChassis.transform);
            Utils.SetX(carChassis.transform, carChassis.transform.localPosition.x * -1);
            Utils.SetZ(carChassis.transform, carChassis.transform.localPosition.z * -1);
        }
    }
}
