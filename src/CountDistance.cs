/*
 * Estimates how far the car has travelled along the track and writes the result to
 * RaceCar.distance. Track meshes are walked triangle by triangle, and each triangle is keyed as
 * the road name, "<->" and the triangle index. When the car's triangle changes, Calculate uses
 * GetBetweenMeshTriangles to list the triangles between the old one and the new one. It adds a
 * per-triangle length for each triangle not yet recorded, or subtracts the length of a triangle
 * the car has returned to. Progress inside the current triangle is then added by projecting the
 * car's contact point onto that triangle's middle line.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CountDistance : BaseGame
{

    private DirectFixed directFixed;

    private RoadInfo roadInfo;

    private int oldSjmIndex = -1;

    private int curSjmIndex = -1;

    private string oldSjmName = string.Empty;

    private string curSjmName = string.Empty;

    private float baseAllDistance = 0;

    private Transform oldTf;

    private Transform curTf;

    /// <summary>
    /// Summed length of the triangles already passed. curCount holds the progress inside the
    /// current triangle.
    /// </summary>
    private float baseCount = 0;

    private float curCount = 0;

    private float _d = 0;

    /// <summary>
    /// Keys of triangles already counted into baseCount. A key that is present is never added
    /// twice, and reaching it again is treated as moving back.
    /// </summary>
    private Dictionary<string, int> completedRoad = new Dictionary<string, int>();

    private Vector3 cx = Vector3.zero;

    // Use this for initialization
    protected override void Start()
    {
        base.Start();
        directFixed = transform.GetComponent<DirectFixed>();

        roadInfo = GameObject.Find("3DRoot").GetComponent<RoadInfo>();

        completedRoad = new Dictionary<string, int>();

    }

    // 算出赛车到终点的距离
    private void Calculate()
    {
        curTf = directFixed.curRoad;

        if (curTf == null || !RoadInfo.roads.Contains(curTf)) { return; }

        // Past the last road, the distance is pinned to the full road length.
        if (directFixed.completedRoad > roadInfo.RoadCount)
        {
            GetComponent<RaceCar>().distance = roadInfo.roadLength;
            return;
        }

        // While completedRoad is 0, the distance is left unchanged.
        if (directFixed.completedRoad == 0)
        {
            return;
        }

        int roadCount = RoadInfo.singleTrackCount.Count;

        // With 4 roads, completedRoad values of 5, 9 and so on leave remainder 1, so the visited
        // set is cleared at each of those counts.
        if (directFixed.completedRoad > roadCount && directFixed.completedRoad % roadCount == 1)
        {
            completedRoad = new Dictionary<string, int>();
            Debug.Log("ReSet CompletedRoad!!");
        }

        curSjmIndex = directFixed.curTriangleIndex;

        curSjmName = curTf.name + "<->" + curSjmIndex;

        // On the first computed call, the old triangle is set equal to the current one, so nothing
        // is added.
        if (oldTf == null)
        {
            oldTf = curTf;
        }

        if (oldSjmIndex == -1)
        {
            oldSjmIndex = curSjmIndex;
        }

        if (oldSjmName == string.Empty)
        {
            oldSjmName = curSjmName;
        }

        RoadDirection direction = roadInfo.info[curTf].roadDirection;

        Mesh curMesh = curTf.GetComponent<MeshFilter>().mesh;

        Vector3 vecABC = new Vector3();

        if (curSjmName != oldSjmName)
        {
            float addTriangleDistance = 0;

            // 比较新旧的Triangle是否为同一个
            if (!completedRoad.ContainsKey(curSjmName))
            {
                // The list runs from the old triangle to the current one inclusive. The loop stops
                // before the last entry, so the current triangle is not counted yet; its partial
                // length comes from curCount.
                ArrayList list = GetBetweenMeshTriangles(oldTf, oldSjmIndex, curTf, curSjmIndex);
                addTriangleDistance = 0;

                for (int i = 0; i < list.Count - 1; i++)
                {
                    string triangleStr = (string)list[i];
                    int triangleIndex = System.Convert.ToInt32(triangleStr.Substring(triangleStr.IndexOf("<->") + "<->".Length));

                    if (!completedRoad.ContainsKey(triangleStr))
                    {
                        completedRoad.Add(triangleStr, triangleIndex);
                        addTriangleDistance += GetOneTriangleLengthByStr(triangleStr);
                    }
                }
                baseCount += addTriangleDistance;
            }
            else
            {
                // Reaching a recorded triangle again means the car went back. The key is removed,
                // and half the triangle's x–z edge is subtracted, the same amount
                // GetOneTriangleLengthByStr adds.
                completedRoad.Remove(curSjmName);

                curMesh = curTf.GetComponent<MeshFilter>().mesh;
                direction = roadInfo.info[curTf].roadDirection;
                vecABC = roadInfo.CountABC(curMesh, curSjmIndex, direction);
                addTriangleDistance = Vector3.Distance(curTf.TransformPoint(curMesh.vertices[(int)vecABC.z]), curTf.TransformPoint(curMesh.vertices[(int)vecABC.x])) / 2;
                baseCount -= addTriangleDistance;
            }
            oldSjmIndex = curSjmIndex;
            oldSjmName = curSjmName;
        }

        // Only the name is compared; oldTf simply follows the current road.
        if (curTf.name != oldTf.name)
        {
            oldTf = curTf;
        }

        vecABC = roadInfo.CountABC(curMesh, curSjmIndex, direction);
        Vector3[] vecMiddle = roadInfo.GetTriangleMiddleLine(curTf, curMesh, (int)vecABC.x, (int)vecABC.y, (int)vecABC.z);
        // Vector from the start of the middle line to the car's contact point.
        Vector3 sideToDownPoint = directFixed.point - vecMiddle[0];
        float angle = Vector3.Angle(sideToDownPoint, vecMiddle[1]);
        // Scalar projection onto the middle line. A length of 5 at 60 degrees gives 2.5; with a
        // middle line of length 10, md is 0.25 and dmVec has length 2.5.
        float vecLength = sideToDownPoint.magnitude * Mathf.Cos((angle * Mathf.PI) / 180);
        float md = vecLength / vecMiddle[1].magnitude;
        Vector3 dmVec = vecMiddle[1] * md;
        // cx keeps the sideways offset from the middle line.
        cx = dmVec - sideToDownPoint;
        curCount = dmVec.magnitude;
        float distance = baseCount + curCount;

        GetComponent<RaceCar>().distance = distance;
    }

    /// <summary>
    /// Parses a triangle key back into a road and an index, and returns half the world distance
    /// between the triangle's x and z vertices from CountABC.
    /// </summary>
    private float GetOneTriangleLengthByStr(string triangleStr)
    {
        float addTriangleDistance = 0;
        string triangle = triangleStr;
        int triangleIndex = System.Convert.ToInt32(triangle.Substring(triangle.IndexOf("<->") + "<->".Length));
        string trackName = triangle.Substring(0, triangle.IndexOf("<->"));
        Transform roadT = roadInfo.road.Find(trackName);
        Mesh curMesh = roadT.GetComponent<MeshFilter>().mesh;
        RoadDirection direction = roadInfo.info[roadT].roadDirection;
        Vector3 vecABC = roadInfo.CountABC(curMesh, triangleIndex, direction);
        addTriangleDistance = Vector3.Distance(roadT.TransformPoint(curMesh.vertices[(int)vecABC.z]), roadT.TransformPoint(curMesh.vertices[(int)vecABC.x])) / 2;
        return addTriangleDistance;
    }

    /// <summary>
    /// Lists triangle keys from triangle bi on bm to triangle ei on em, stepping track by track and
    /// wrapping from road 4 to road 1. The road number is read from the second character of a
    /// road's name.
    /// </summary>
    public ArrayList GetBetweenMeshTriangles(Transform bm, int bi, Transform em, int ei)
    {
        ArrayList positiveList = new ArrayList(); // 从上一次到当前的途经三角形

        int bmTrackIndex = roadInfo.GetTrackIndex(bm);
        int trackIndexCount = 0;
        if (System.Convert.ToInt32(bm.name.Substring(1, 1)) == System.Convert.ToInt32(em.name.Substring(1, 1)))
        {
            trackIndexCount = roadInfo.GetTrackIndex(em) - bmTrackIndex + 1;
        }
        else
        {
            // For example, 20 tracks on road 1, start track 18, and end track 2 on road 2 give 20
            // - 18 + 2 + 1 = 5 tracks: 18, 19, 0, 1 and 2.
            int roadIndex = System.Convert.ToInt32(bm.name.Substring(1, 1));
            int distance1 = RoadInfo.singleTrackCount[roadIndex - 1] - bmTrackIndex;
            int distance2 = roadInfo.GetTrackIndex(em) + 1;
            trackIndexCount = distance1 + distance2;
        }

        // Starts one below, so the increment at the top of the loop lands on the start track.
        int trackIndex = bmTrackIndex - 1;
        int roadTemp = System.Convert.ToInt32(bm.name.Substring(1, 1));
        Transform track = null;
        for (int i = 0; i < trackIndexCount; i++)
        {
            trackIndex++;
            if (trackIndex > RoadInfo.singleTrackCount[roadTemp - 1] - 1)
            {
                roadTemp++;
                roadTemp = roadTemp == 5 ? 1 : roadTemp;
                trackIndex = 0;
            }
            //找到名字为r1_1:0:0的路面Transform
            string trackName = null;
            // Builds a prefix such as r2_ followed by the track index, and takes the first road
            // whose name contains it.
            string q = "r" + roadTemp + "_";
            trackName = q.Substring(0, "r*_".Length);
            trackName += trackIndex;

            foreach (Transform t in RoadInfo.roads)
            {
                if (t.name.IndexOf(trackName) != -1)
                {
                    track = t;
                    break;
                }
            }

            bool singleDirection = roadInfo.info[track].triangleIndexDirection == TriangleIndexDirection.Single ? true : false;

            int transformMinIndex = 0;
            int transformMaxIndex = track.GetComponent<MeshFilter>().mesh.triangles.Length / 3 - 1;

            // Single-direction tracks are listed with ascending triangle indices and the others
            // descending. Only the start and end tracks are cut at bi and ei; tracks in between
            // contribute all their triangles.
            if (singleDirection)
            {
                //这个的范围是两个点的范围
                if (track == bm)
                {
                    transformMinIndex = bi;
                }
                if (track == em)
                {
                    transformMaxIndex = ei;
                }

                for (int j = transformMinIndex; j <= transformMaxIndex; j++)
                {
                    positiveList.Add(track.name + "<->" + j);
                }
            }
            else
            {
                if (track == bm)
                {
                    transformMaxIndex = bi;
                }
                if (track == em)
                {
                    transformMinIndex = ei;
                }

                for (int j = transformMaxIndex; j >= transformMinIndex; j--)
                {
                    positiveList.Add(track.name + "<->" + j);
                }
            }
        }

        return positiveList;
    }

    public void UpdateCalculate()
    {
        // Distance is updated only while checkState.abled is set.
        if (checkState.abled)
        {
            Calculate();
        }
    }
}
