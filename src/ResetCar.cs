/*
 * Puts a car back on the track two pieces past a given piece. Reset counts the event, disables
 * checkState, sets reseting and starts WaitToReset by name so that CancelReset can stop it; while
 * reseting is set, further Reset calls are ignored. After the delay, if checkState.check holds,
 * WaitToReset places the car at the start of the target piece and makes the body kinematic.
 * ReStart then turns physics back on a moment later and sets reseted.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ResetCar : BaseGame
{
    public bool reseting = false;
    public bool reseted = false;

    protected override void Init()
    {
        base.Init();
    }

    protected override void InitListeners()
    {
        base.InitListeners();

    }

    public void Reset(Transform prev, int error)
    {
        Debug.Log("Reset Car : " + error + ":" + prev.name);
        // The log comes first, so repeated calls are still logged before they are ignored.
        if (reseting)
            return;
        if (myCar)
        {
            DailyTaskCheck.resetCount++;
        }

        // error 0 also adds to gameMatch.feichuCount; both error values use the same 0.5 second
        // delay.
        if (error == 0)
        {
            gameMatch.feichuCount++;
        }

        if (checkState != null)
        {
            checkState.abled = false;
        }
        reseting = true;
        float time = error == 0 ? .5f : .5f;
        ResetModel rm = new ResetModel();
        rm.time = time;
        rm.target = prev;
        StartCoroutine("WaitToReset", rm);
    }

    public void CancelReset()
    {
        // Stopping the coroutine leaves reseting true and checkState disabled, so later Reset
        // calls return at once.
        StopCoroutine("WaitToReset");
    }

    IEnumerator WaitToReset(ResetModel data)
    {
        yield return new WaitForSeconds(data.time * Time.timeScale);

        // If check is false, nothing more happens and reseting stays set.
        if (checkState.check)
        {
            checkState.abled = true;
            reseting = false;
            directFixed.curRoad = null;
            int prevRoadIndex = roadInfo.GetRoadIndex(data.target);
            int prevTrackIndex = roadInfo.GetTrackIndex(data.target);
            int nextRoadIndex = prevRoadIndex;
            // The target is two pieces ahead, wrapping into the next road and from road 4 back to
            // 1. For example, six pieces on road 2 with target piece 5 give r3_1.
            int nextTrackIndex = prevTrackIndex + 2;
            if (nextTrackIndex >= RoadInfo.singleTrackCount[prevRoadIndex - 1])
            {
                nextRoadIndex = prevRoadIndex + 1;
                if (nextRoadIndex > 4)
                {
                    nextRoadIndex = 1;
                }
                nextTrackIndex = nextTrackIndex - RoadInfo.singleTrackCount[prevRoadIndex - 1];
            }

            // The name is matched as a substring of the mesh-length keys, and the first key that
            // contains it wins.
            string nextName = "r" + nextRoadIndex
                        + "_" + nextTrackIndex;//同一道上不同路段的名字规则
            Transform tempTf = null;
            Mesh mesh = null;
            List<string> names = new List<string>(RoadInfo.meshLengths.Keys);
            for (int i = 0; i < names.Count; i++)
            {
                string name = names[i];
                if (name.IndexOf(nextName) != -1)
                {
                    tempTf = roadInfo.road.Find(name);
                    // A piece with a DeviceTarget is skipped by moving one piece on. The scan
                    // starts again from the first name with the new name.
                    if (tempTf.GetComponent<DeviceTarget>() != null)
                    {
                        prevTrackIndex++;
                        nextTrackIndex = prevTrackIndex + 2;
                        if (nextTrackIndex >= RoadInfo.singleTrackCount[prevRoadIndex - 1])
                        {
                            nextRoadIndex = prevRoadIndex + 1;
                            if (nextRoadIndex > 4)
                            {
                                nextRoadIndex = 1;
                            }
                            nextTrackIndex = nextTrackIndex - RoadInfo.singleTrackCount[prevRoadIndex - 1];
                        }

                        nextName = "r" + nextRoadIndex
                                    + "_" + nextTrackIndex;
                        i = -1;
                    }
                    else
                    {
                        mesh = tempTf.GetComponent<MeshFilter>().mesh;
                        break;
                    }
                }
            }
            int triangleIndex = 0;
            // The start of the piece in its index direction: triangle 0, or the last triangle on
            // Reverse pieces.
            if (roadInfo.info[tempTf].triangleIndexDirection == TriangleIndexDirection.Reverse)
            {
                triangleIndex = mesh.triangles.Length / 3 - 1;
            }
            Vector3 abc = roadInfo.CountABC(mesh, triangleIndex, roadInfo.info[tempTf].roadDirection);

            // The position is the midpoint of the triangle's y and z vertices, turned into world
            // space.
            Vector3 pos = mesh.vertices[(int)abc.z] - mesh.vertices[(int)abc.y];
            pos = pos / 2;
            pos = tempTf.TransformPoint(mesh.vertices[(int)abc.y] + pos);
            Quaternion e = roadInfo.GetTargetTriangleQuaternion(tempTf, (int)abc.x, (int)abc.y, (int)abc.z);

            transform.position = pos;
            transform.rotation = e;

            transform.Translate(Vector3.up * .12f, Space.Self);

            // Physics is paused while the pose is set; ReStart turns it back on after 0.01 seconds
            // scaled by timeScale.
            rigidbody.isKinematic = true;
            StartCoroutine(ReStart());
        }
    }

    IEnumerator ReStart()
    {
        yield return new WaitForSeconds(0.01f * Time.timeScale);
        rigidbody.isKinematic = false;
        reseted = true;
    }
}

public class ResetModel
{
    public float time;
    public Transform target;
}
