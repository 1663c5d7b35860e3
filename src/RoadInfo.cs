/*
 * Builds a lookup of road-segment geometry from the child meshes under "Race/Road" when the scene
 * starts. Start reads each segment's name for its group digit, track index and optional device id.
 * It measures the road length, sorts each group by track index, and fills one RoadModel per
 * segment with its red and blue vertex indices, winding and direction flags, and a radius for
 * curves. The other public methods answer later queries against that data or against a mesh
 * triangle. Several collections are static, so every instance shares them and each Start clears
 * them.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class RoadInfo:MonoBehaviour
{
	public Transform road;
	public float roadLength;
	/// <summary>
	/// Static list of every segment transform whose name starts with "r"; it is filled in
	/// mesh-filter order, not in sorted order.
	/// </summary>
	public static List<Transform> roads = new List<Transform>();
	/// <summary>
	/// One RoadModel per segment transform, filled by Start; GetTriangleFlag and GetVertextsColor
	/// read it, so a segment must be added here before either runs.
	/// </summary>
	public Dictionary<Transform,RoadModel> info = new Dictionary<Transform, RoadModel>();
	/// <summary>
	/// Per segment name, half the summed lengths of the mesh's two long edges, which is roughly
	/// that segment's length along the road.
	/// </summary>
	public static Dictionary<string,float> meshLengths = new Dictionary<string, float>();
	/// <summary>
	/// Segments grouped by the digit after "r", each list sorted by track index; it stays null
	/// until Start runs, so RoadCount throws before then.
	/// </summary>
	private Dictionary<int,List<Transform>> trackList = null;
	/// <summary>
	/// Segment count of each group, added in ascending group order.
	/// </summary>
	public static List<int> singleTrackCount = new List<int>();
	
	public int RoadCount
	{
		get
		{
			return trackList.Count;
		}	
	}
	
	private string redColor;
	private string blueColor;
	
	/// <summary>
	/// Skips the first three characters and reads the number up to the next underscore, e.g.
	/// "r2_14_JG:3" gives 14; a non-numeric part throws FormatException.
	/// </summary>
	public int GetTrackIndex(Transform tf)
	{
		string index = string.Empty;
		string name = tf.name;
		index = name.Substring("r*_".Length);
		if(index.IndexOf("_") != -1)
		{
			index = index.Substring(0,index.IndexOf("_"));
		}
		return Convert.ToInt32(index);
	}
	
	/// <summary>
	/// Returns -1 for null or for any transform that Start did not register.
	/// </summary>
	public int GetRoadIndex(Transform tf)
	{
		if(tf == null)
		{
			return -1;
		}
		if(info.ContainsKey(tf))
		{
			return info[tf].roadIndex;
		}	
		
		return -1;
	}
	
	/// <summary>
	/// Returns the world midpoint of vertices a and b, plus the vector from it to the world
	/// midpoint of b and c.
	/// </summary>
	public Vector3[] GetTriangleMiddleLine(Transform tf,Mesh m,int a,int b,int c)
	{		
		Vector3 ab;
		Vector3 tempAbVec = m.vertices[a] - m.vertices[b];
		ab = tempAbVec/2;
		
		ab = tf.TransformPoint(ab + m.vertices[b]);
		Vector3 ac = m.vertices[c] - m.vertices[b];
		ac = ac / 2;
		Vector3 tempAcVec = ac;
		ac = tf.TransformPoint(ac + m.vertices[b]);
		Vector3 bcVec = ac - ab;
		return new Vector3[]{ab,bcVec};
	}
	
	/// <summary>
	/// Builds a rotation whose forward is the world edge from a to c and whose up is the triangle
	/// normal, the cross product of edges a→c and a→b.
	/// </summary>
	public Quaternion GetTargetTriangleQuaternion(Transform tf,int a,int b,int c)
	{
		Vector3 upVec,forwardVec;
		upVec = new Vector3();
		forwardVec = upVec;
		Mesh m = tf.GetComponent<MeshFilter>().mesh;
		upVec = tf.TransformPoint(m.vertices[c]) - tf.TransformPoint(m.vertices[a]);
		forwardVec = tf.TransformPoint(m.vertices[b]) - tf.TransformPoint(m.vertices[a]);
		Vector3 normalVec = Vector3.Cross(upVec,forwardVec).normalized;
		Vector3 localNormalVec = tf.InverseTransformDirection(normalVec);
		// The normal is flipped once for each local component that rounds to -1, so an even number
		// of such components leaves it unchanged.
		if(Mathf.Round(localNormalVec.x) != 0 && Mathf.Round(localNormalVec.x) < 0)
		{	
			normalVec *= -1;
		}
		if(Mathf.Round(localNormalVec.y) != 0 && Mathf.Round(localNormalVec.y) < 0)
		{	
			normalVec *= -1;
		}
		if(Mathf.Round(localNormalVec.z) != 0 && Mathf.Round(localNormalVec.z) < 0)
		{	
			normalVec *= -1;
		}
		
		Vector3 forwardVec2;
		forwardVec2 = new Vector3();
		forwardVec2 = tf.TransformPoint(m.vertices[c]) - tf.TransformPoint(m.vertices[a]);
		Quaternion qu;
		qu = new Quaternion();
		qu.SetLookRotation(forwardVec2,normalVec);
		return qu;
	}
	
	/// <summary>
	/// Splits triangle number index into the two vertices on one edge, a smaller and b larger,
	/// whose indices differ by 2, and the third vertex c.
	/// </summary>
	public Vector3 CountABC(Mesh mesh,int index,RoadDirection dir)
	{
		int[] triangles = mesh.triangles;
		int a,b,c;
		int tmp_a,tmp_b,tmp_c;
		a = b = c = 0;
		tmp_a = tmp_b = tmp_c = 0;		
		
		tmp_a = triangles[index * 3];
		tmp_b = triangles[index * 3 + 1];
		tmp_c = triangles[index * 3 + 2];
		
		// With vertices laid out alternately across the strip, indices two apart lie on the same
		// edge; if no pair differs by 2, all three results stay 0.
		if(Mathf.Abs(tmp_a - tmp_b) == 2)
		{
			c = tmp_c;
			if(tmp_a < tmp_b)
			{
				a = tmp_a;
				b = tmp_b;	
			}
			else
			{
				a = tmp_b;
				b = tmp_a;
			}
		}
		else if(Mathf.Abs(tmp_a - tmp_c) == 2)
		{
			c = tmp_b;
			if(tmp_a < tmp_c)
			{
				a = tmp_a;
				b = tmp_c;	
			}
			else
			{
				a = tmp_c;
				b = tmp_a;
			}
		}
		else if(Mathf.Abs(tmp_b - tmp_c) == 2)
		{
			c = tmp_a;
			if(tmp_b < tmp_c)
			{
				a = tmp_b;
				b = tmp_c;	
			}
			else
			{
				a = tmp_c;
				b = tmp_b;
			}
		}
		
		if(dir == RoadDirection.Reverse)
		{
			int tmp = a;
			a = b;
			b = tmp;
		}
		
		// Packed as (a, c, b); Reverse swaps a and b first, e.g. triangle (4,5,6) gives (4,5,6)
		// forward and (6,5,4) reversed.
		return new Vector3(a,c,b);
	}
	
	void Start()
	{
		road = transform.Find("Race/Road").transform;
		// Static collections are emptied so that a reload does not keep the previous scene's
		// segments.
		roads.Clear();
		info.Clear();	
		roads.Clear();
		meshLengths.Clear();
		singleTrackCount.Clear();
		
		redColor = "RGBA(1.000, 0.000, 0.000, 1.000)";
		blueColor = "RGBA(0.000, 0.000, 1.000, 1.000)";
		
		MeshFilter[] meshFilters = road.GetComponentsInChildren<MeshFilter>();
		Dictionary<Transform,Mesh> dict = new Dictionary<Transform, Mesh>();
		trackList = new Dictionary<int, List<Transform>>();		
		
		foreach(MeshFilter mf in meshFilters)
		{
			string tfName = mf.gameObject.name;
			if(tfName.Substring(0,1) == "r")
			{
				dict.Add(mf.transform,mf.mesh);
				roads.Add(mf.transform);
				
				// Only the single character after "r" is parsed, so a group number has one digit.
				int index = Convert.ToInt32(tfName.Substring(1,1));
				if(!trackList.ContainsKey(index))
				{
					trackList.Add(index,new List<Transform>());								
				}
				trackList[index].Add(mf.transform);			
			}
		}
		
		foreach(KeyValuePair<Transform,Mesh> pair in dict)
		{
			float len = 0f;
			// Vertex i and i+2 are consecutive points on one edge; adding both edges and halving
			// averages them, e.g. steps of 5 over six vertices sum to 20, giving 10.
			for(int i=0;i<pair.Value.vertices.Length;i++)
			{
				if(i < pair.Value.vertices.Length - 2)
				{
					len += Vector3.Distance(pair.Key.TransformPoint(pair.Value.vertices[i]),pair.Key.TransformPoint(pair.Value.vertices[i+2]));
				}
			}
			roadLength += len;
			
			meshLengths[pair.Key.name] = len/2f;
		}
		roadLength /= 2;
		Debug.Log("Road Length : " + roadLength);
		
		Dictionary<int,List<Transform>> newTrackList = new Dictionary<int, List<Transform>>();
		// Group keys must run 1..N without gaps, or this lookup throws; the groups are re-added in
		// ascending key order.
		for(int i=1;i<=trackList.Count;i++)
		{		
			newTrackList[i] = trackList[i];
		}
		trackList = new Dictionary<int, List<Transform>>();
		foreach(KeyValuePair<int,List<Transform>> pair in newTrackList)
		{
			trackList.Add(pair.Key,pair.Value);
			
			trackList[pair.Key].Sort(Compare);
			singleTrackCount.Add(trackList[pair.Key].Count);
		}
		
		// For a middle segment, prev holds the previous segment in the same sorted group, whose
		// blue vertices are joined to this segment's red ones.
		Transform prev = null;
		foreach(KeyValuePair<int,List<Transform>> pair in trackList)
		{
			for(int i=0;i<pair.Value.Count;i++)
			{
				Transform tmpRoad = pair.Value[i];
				RoadProperty rp = tmpRoad.GetComponent<RoadProperty>();
				Mesh m = tmpRoad.GetComponent<MeshFilter>().mesh;
				RoadModel rm = new RoadModel();
				rm.road = tmpRoad;
				rm.mesh = tmpRoad.GetComponent<MeshFilter>().mesh;
				rm.trackIndex = GetTrackIndex(tmpRoad);
				rm.roadIndex = Convert.ToInt32(tmpRoad.name.Substring(1,1));
				
				if(rp.type == RoadType.Liner)
				{
					rm.isLiner = true;
				}
				if(rp.type == RoadType.Curve || rp.type == RoadType.Curve_Slop)
				{
					rm.isCurve = true;
					GetRoadRadius(tmpRoad, rm);
				}
				if(rp.type == RoadType.Slop || rp.type == RoadType.Curve_Slop)
				{
					rm.isSlope = true;
				}
				if(rp.type == RoadType.Bridge)
				{
					rm.isBridge = true;
				}
				// An optional "_JG:<n>" part in the name sets the device type, e.g. "_JG:3_x"
				// gives 3.
				if(tmpRoad.name.IndexOf("_JG:") != -1)
				{
					string deviceId = tmpRoad.name.Substring(tmpRoad.name.IndexOf("_JG:") + "_JG:".Length);
					if(deviceId.IndexOf("_") != -1)
					{
						deviceId = deviceId.Substring(0, deviceId.IndexOf("_"));						
					}
					rm.deviceType = (DeviceType)Convert.ToInt32(deviceId);
				}
				
				// A group's first and last segments take their red and blue vertex indices from
				// exact pure red and pure blue vertex colours.
				if(i == 0 || i == pair.Value.Count - 1)
				{
					int index = 0;
					int index2 = 0;
					for(int j=0;j<m.colors.Length;j++)
					{
						if(m.colors[j].ToString() == redColor)
						{
							rm.redVertexs[index] = j;
							index ++;
						}
						if(m.colors[j].ToString() == blueColor)
						{
							rm.blueVertexs[index2] = j;
							index2 ++;
						}					
					}
				}
				else
				{
					int[] vs = GetFourVertex(tmpRoad, prev);
					rm.redVertexs[0] = vs[0];
					rm.redVertexs[1] = vs[1];
					rm.blueVertexs[0] = vs[2];
					rm.blueVertexs[1] = vs[3];
				}
				
				prev = tmpRoad;
				// Added before GetTriangleFlag and GetVertextsColor, which both read this entry.
				info.Add(tmpRoad,rm);								
				
				GetTriangleFlag(tmpRoad,rm);
				
				// The direction is Positive when vertex 0 is one of the red vertices.
				if(GetVertextsColor(tmpRoad,0) == redColor)
				{
					rm.roadDirection = RoadDirection.Positive;
				}
				else
				{
					rm.roadDirection = RoadDirection.Reverse;
				}
			}
		}
	}
	
	/// <summary>
	/// Positive when the mesh's first triangle contains both of the first two red vertices;
	/// otherwise Reverse.
	/// </summary>
	private void GetTriangleFlag(Transform tf,RoadModel rm)
	{
		Mesh m = tf.GetComponent<MeshFilter>().mesh;
		int firstVertex = info[tf].redVertexs[0];
		int secondVertex = info[tf].redVertexs[1];
		int[] triangles = new int[3]{m.triangles[0],m.triangles[1],m.triangles[2]};		
		int flag = 0;
		foreach(int tv in triangles)
		{
			if(firstVertex == tv || secondVertex == tv)
			{
				flag ++;
			}
		}
		if(flag == 2)
		{
			rm.triangleIndexDirection = TriangleIndexDirection.Positive;
		}
		else
		{
			rm.triangleIndexDirection = TriangleIndexDirection.Reverse;
		}
	}
	
	/// <summary>
	/// Works on the middle triangle and a fourth vertex g on c's edge to derive the value stored as
	/// radius.
	/// </summary>
	private void GetRoadRadius(Transform tf,RoadModel rm)
	{
		Mesh m =  tf.GetComponent<MeshFilter>().mesh;
		
		int len = m.triangles.Length/3;
		// Integer division picks the middle triangle, e.g. 7 triangles give 3.
		float targetIndex = Mathf.RoundToInt(len/2);
		int to = Mathf.RoundToInt(targetIndex);	
		
		int a,b,c;
		a = b = c = 0;
		int index_a,index_b,index_c;
		index_a = index_b = index_c = 0;
		index_a = m.triangles[to * 3];
		index_b = m.triangles[to * 3 + 1];
		index_c = m.triangles[to * 3 + 2];				
		if(Mathf.Abs(index_a - index_b) == 2)
		{
			c = index_c;
			if(index_a < index_b)
			{
				a = index_a;
				b = index_b;	
			}
			else
			{
				a = index_b;
				b = index_a;
			}
		}
		else if(Mathf.Abs(index_a - index_c) == 2)
		{
			c = index_b;
			if(index_a < index_c)
			{
				a = index_a;
				b = index_c;	
			}
			else
			{
				a = index_c;
				b = index_a;
			}
		}
		else if(Mathf.Abs(index_b - index_c) == 2)
		{
			c = index_a;
			if(index_b < index_c)
			{
				a = index_b;
				b = index_c;	
			}
			else
			{
				a = index_c;
				b = index_b;
			}
		}
		
		
		Vector3 ad = tf.TransformPoint(m.vertices[a]) - tf.TransformPoint(m.vertices[c]);
		Vector3 da = tf.TransformPoint(m.vertices[b]) - tf.TransformPoint(m.vertices[c]);
		// After this swap, a is the same-edge vertex nearer to c and b the farther one.
		if(ad.magnitude > da.magnitude)
		{
			int tmp = a;
			a = b;
			b = tmp;
		}
		
		int g;
		g = 0;
		// A two-triangle mesh has four vertices, so g is whichever of c±2 stays in 0..3, e.g. c=1
		// gives 3.
		if(len == 2)
		{
			if(c + 2 > m.vertices.Length - 1)
				g = c - 2;
			if(c - 2 < 0)
				g = c + 2;
		}
		else
		{
			// Otherwise g is whichever of c+2 or c-2 lies closer to b.
			int index_g1 = c + 2;
			int index_g2 = c - 2;
			Vector3 g1d = tf.TransformPoint(m.vertices[b]) - tf.TransformPoint(m.vertices[index_g1]);
			Vector3 g2d = tf.TransformPoint(m.vertices[b]) - tf.TransformPoint(m.vertices[index_g2]);						
			if(g1d.magnitude < g2d.magnitude)
			{ 
				g = index_g1;
			}
			else
			{ 
				g = index_g2;
			}
		}
		Vector3 fh_vec = tf.TransformPoint(m.vertices[a]) - tf.TransformPoint(m.vertices[b]);
		float fh_line = fh_vec.magnitude/2;
		
		Vector3 ch_vec = tf.TransformPoint(m.vertices[c]) - tf.TransformPoint(m.vertices[g]);
		float ch_line = ch_vec.magnitude/2;
		
		Vector3 dg_vec = tf.TransformPoint(m.vertices[g]) - tf.TransformPoint(m.vertices[b]);
				
		float ang = Vector3.Angle(fh_vec,dg_vec);
		ang *= Mathf.Deg2Rad;
		
		// Each half-edge length is divided by the cosine of the angle between edge a→b and the
		// vector b→g, e.g. 2 and 3 at 60° give 4 and 6.
		float l = Mathf.Abs(fh_line/Mathf.Cos(ang));
		float r = Mathf.Abs(ch_line/Mathf.Cos(ang));
		if(l > r)
		{
			float tmp = l;
			l = r;
			r = tmp;
		}
		
		// Averages the two results, e.g. 4 and 6 give 5, rounded to three decimals.
		float s = l + (r - l)/2f;
		rm.radius = (float)Math.Round(s,3);
	}
	
	/// <summary>
	/// Orders segments by track index, ascending.
	/// </summary>
	private int Compare(Transform tf1,Transform tf2)
	{
		int index1 = GetTrackIndex(tf1);
		int index2 = GetTrackIndex(tf2);
		if(index1 < index2)
		{
			return -1;		
		}
		else if(index1 == index2)
		{
			return 0;
		}
		return 1;
	}	
	
	/// <summary>
	/// Returns redColor or blueColor when the vertex is among the segment's red or blue vertices,
	/// or an empty string otherwise.
	/// </summary>
	private string GetVertextsColor(Transform tf, int vertextIndex)
	{
		List<int> reds = new List<int>(info[tf].redVertexs);
		List<int> blues = new List<int>(info[tf].blueVertexs);
		if(reds.Contains(vertextIndex))
		{
			return redColor;
		}
		else if(blues.Contains(vertextIndex))
		{
			return blueColor;
		}
		return string.Empty;
	}
	
	/// <summary>
	/// The two vertices nearest the previous segment's blue vertices become the red pair; the
	/// opposite end of the mesh becomes the blue pair.
	/// </summary>
	private int[] GetFourVertex(Transform tf,Transform standardTf)
	{
		int[] vs = new int[4];
		int[] exVs = GetNearVertexts(tf,standardTf,info[standardTf].blueVertexs);
		vs[0] = exVs[0];
		vs[1] = exVs[1];
		int[] exVs2 = GetFarVertexts(tf,exVs);
		vs[2] = exVs2[0];
		vs[3] = exVs2[1];
		
		return vs;
	}
	
	
	/// <summary>
	/// For each reference vertex, finds this mesh's vertex with the smallest world distance; on a
	/// tie the first one found is kept.
	/// </summary>
	private int[] GetNearVertexts(Transform tf,Transform standardTf, int[] vertexts)
	{
		int[] vs = new int[2];
		Vector3[] vecs = tf.GetComponent<MeshFilter>().mesh.vertices;
		Vector3[] standardVecs = standardTf.GetComponent<MeshFilter>().mesh.vertices;
		
		for(int i=0;i<vertexts.Length;i++)
		{
			// -9999 marks "no distance yet"; real distances are never negative, so it cannot
			// collide with one.
			float min = -9999F;
			int index = -1;
			int tmpIndex = vertexts[i];
			for(int j=0;j<vecs.Length;j++)
			{
				float dis = Vector3.Distance(tf.TransformPoint(vecs[j]),standardTf.TransformPoint(standardVecs[tmpIndex]));
				if(min == -9999F)
				{
					min = dis;
					index = j;
				}
				else if(dis < min)
				{
					min = dis;
					index = j;
				}			
			}
			vs[i] = index;
		}		
		
		return vs;
	}
	
	/// <summary>
	/// If the near pair touches vertex 0 or 1, the far pair is the last two vertices, otherwise 0
	/// and 1.
	/// </summary>
	private int[] GetFarVertexts(Transform tf,int[] vertexts)
	{
		int[] vs = new int[2];
		Vector3[] vecs = tf.GetComponent<MeshFilter>().mesh.vertices;
		List<int> vs2 = new List<int>(vertexts);
		if(vs2.Contains(0) || vs2.Contains(1))
		{
			vs[0] = vecs.Length - 1;
			vs[1] = vecs.Length - 2;
		}
		else
		{
			vs[0] = 0;
			vs[1] = 1;
		}
		
		return vs;
	}
	
}
