/*
 * Jumps the car a set distance ahead along the road meshes while keeping its speed. MomentStart
 * measures how far the car already is along its current piece by summing triangle lengths. It then
 * asks GetNeedMoveMeshTf for the piece and offset that lie momentDis times the car size ahead, and
 * walks that piece's triangles to place and turn the car. GetNeedMoveMeshTf reads leftDistance and
 * completedCML, so MomentStart must set them first.
 */
using UnityEngine;

public class MomentCar : BaseGame
{
    private float leftDistance;
    private float completedCML;
    private float momentDis = 10.0f;

    public void MomentStart()
    {
        Vector3 velocity = rigidbody.velocity;

        int index = directFixed.curTriangleIndex;
        Transform roadChild = directFixed.curRoad;
        // Without a registered current piece no distance can be measured, so the car stays where
        // it is.
        if (roadChild == null || !roadInfo.info.ContainsKey(roadChild))
            return;
        Mesh roadMesh = roadChild.GetComponent<MeshFilter>().mesh;
        RoadModel roadModel = roadInfo.info[roadChild];
        Vector3 abc = roadInfo.CountABC(roadMesh, index, roadModel.roadDirection);
        float wholeMeshLength = RoadInfo.meshLengths[roadChild.name];

        completedCML = 0;
        // Each triangle counts as half its x-to-z edge. The triangles already passed are summed:
        // those below the current index on Normal pieces, and those above it on the others.
        if (roadModel.triangleIndexDirection == TriangleIndexDirection.Normal)
        {
            for (int i = 0; i < index; i++)
            {
                Vector3 pabc = roadInfo.CountABC(roadMesh, i, roadModel.roadDirection);
                float alength = (roadChild.TransformPoint(roadMesh.vertices[(int)pabc.z]) - roadChild.TransformPoint(roadMesh.vertices[(int)pabc.x])).magnitude / 2;
                completedCML += alength;
            }
        }
        else
        {
            for (int i = roadMesh.triangles.Length / 3 - 1; i > index; i--)
            {
                Vector3 pabc = roadInfo.CountABC(roadMesh, i, roadModel.roadDirection);
                float alength = (roadChild.TransformPoint(roadMesh.vertices[(int)pabc.z]) - roadChild.TransformPoint(roadMesh.vertices[(int)pabc.x])).magnitude / 2;
                completedCML += alength;
            }
        }

        Vector4 middleHeightVector;
        middleHeightVector = new Vector4();
        Vector3 middlePosition;
        middlePosition = new Vector3();
        directFixed.CountRateInTheRoad(roadChild, roadMesh, directFixed.point,
            (int)abc.x, (int)abc.y, (int)abc.z, ref middleHeightVector, ref middlePosition);
        // This is the part of the current triangle already covered: the length of the vector in
        // xyz times the fraction held in w.
        float pieceLength = new Vector3(middleHeightVector.x, middleHeightVector.y, middleHeightVector.z).magnitude * middleHeightVector.w;
        completedCML += pieceLength;

        leftDistance = wholeMeshLength - completedCML;

        float mleft = 0;
        // mleft comes back as the distance into the returned piece, measured from its start in its
        // own index direction.
        Transform needMoveMeshTf = GetNeedMoveMeshTf(momentDis * directFixed.carSize, ref mleft);
        RoadModel tempRoadModel = roadInfo.info[needMoveMeshTf];
        float ml = 0;
        int triangleIndex = 0;
        float preMl = 0;

        if (tempRoadModel.triangleIndexDirection == TriangleIndexDirection.Normal)
        {
            roadMesh = needMoveMeshTf.GetComponent<MeshFilter>().mesh;
            for (int i = 0; i < roadMesh.triangles.Length / 3; i++)
            {
                preMl = ml;
                Vector3 pabc = roadInfo.CountABC(roadMesh, i, tempRoadModel.roadDirection);
                float alength = (needMoveMeshTf.TransformPoint(roadMesh.vertices[(int)pabc.z]) - needMoveMeshTf.TransformPoint(roadMesh.vertices[(int)pabc.x])).magnitude / 2;
                ml += alength;
                triangleIndex = i;
                // Once the running sum passes mleft, preMl becomes how far into this triangle the
                // target lies. For example, sums of 4 and then 7 with mleft 6 give preMl 2.
                if (ml > mleft)
                {
                    preMl = mleft - preMl;
                    break;
                }
            }
        }
        else
        {
            roadMesh = needMoveMeshTf.GetComponent<MeshFilter>().mesh;
            for (int i = roadMesh.triangles.Length / 3 - 1; i >= 0; i--)
            {
                preMl = ml;
                Vector3 pabc = roadInfo.CountABC(roadMesh, i, tempRoadModel.roadDirection);
                float alength = (needMoveMeshTf.TransformPoint(roadMesh.vertices[(int)pabc.z]) - needMoveMeshTf.TransformPoint(roadMesh.vertices[(int)pabc.x])).magnitude / 2;
                ml += alength;
                triangleIndex = i;
                if (ml > mleft)
                {
                    preMl = mleft - preMl;
                    break;
                }
            }
        }

        abc = roadInfo.CountABC(roadMesh, triangleIndex, tempRoadModel.roadDirection);

        middleHeightVector = new Vector4();
        Vector3[] resultVs = directFixed.GetTriangleMiddleLine(needMoveMeshTf,
            roadMesh, (int)abc.x, (int)abc.y, (int)abc.z);
        Vector3 V = resultVs[1];
        // The middle-line direction is rescaled to length preMl and added to its start point to
        // get the target position.
        float Vler = preMl / resultVs[1].magnitude;
        V *= Vler;

        middlePosition = resultVs[0] + V;

        transform.position = middlePosition;

        Quaternion v = directFixed.GetTargetTriangleQuaternion(needMoveMeshTf, roadMesh,
                (int)abc.x, (int)abc.y, (int)abc.z);
        transform.rotation = v;

        // Raises the car 0.12 units along its own up axis, off the middle line.
        transform.Translate(Vector3.up * 0.12f, Space.Self);

        Vector3 forward = transform.TransformDirection(Vector3.forward).normalized;
        // The speed saved at the start is reapplied along the new forward, so the jump changes
        // direction but not speed.
        rigidbody.velocity = forward * velocity.magnitude;
    }

    private Transform GetNeedMoveMeshTf(float dis, ref float mleft)
    {
        Transform rTf = null;
        float left = 0.0f;
        int temptracki = directFixed.curTrackIndex;
        int trackIndex = temptracki;
        int roadIndex = directFixed.curRoadIndex;

        // If the current piece still has more than dis left, the target lies on that piece at
        // completedCML plus dis.
        if (leftDistance > dis)
        {
            mleft = completedCML + dis;
            rTf = directFixed.curRoad;
        }
        else
        {
            // Otherwise the following pieces are added one at a time until their lengths cover
            // tLeft, and mleft keeps the total before the last piece. For example, dis 10,
            // leftDistance 3 and pieces of length 4 and 5 give tLeft 7 and left 4 then 9, so the
            // offset is 7 minus 4, which is 3 into the second piece.
            float tLeft = dis - leftDistance;

            while (left < tLeft) //when leftDistance<momentDis
            {
                mleft = left; //ml on the mesh which car is on  left begin with 0

                trackIndex++;
                // Track indexes run from 0 to singleTrackCount minus one for each road. Past the
                // end, the next road starts at track 0, and road 5 wraps round to road 1.
                if (trackIndex > RoadInfo.singleTrackCount[roadIndex - 1] - 1)
                {
                    roadIndex++;
                    if (roadIndex == 5)
                    {
                        roadIndex = 1;
                    }
                    trackIndex = 0;
                }
                string name = "r" + roadIndex + "_";//同一道上不同路段的名字规则
                name = name.Substring(0, "r*_".Length);
                name += trackIndex;
                // The first mesh-length key that contains the built name selects the piece. A key
                // containing _0 also triggers CheckCompleted for that road index.
                foreach (string s in RoadInfo.meshLengths.Keys)
                {
                    if (s.IndexOf(name) != -1)
                    {
                        name = s;
                        rTf = roadInfo.road.Find(s);
                        if (name.IndexOf("_0") != -1)
                        {
                            directFixed.CheckCompleted(roadIndex);
                        }
                        break;
                    }
                }
                left += RoadInfo.meshLengths[name];
            }

            mleft = tLeft - mleft;
        }
        return rTf;
    }
}
