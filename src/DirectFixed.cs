/*
 * Keeps a car aligned to the road mesh under it and counts completed roads. Each FixedUpdate casts
 * a short ray down from the HitRay child. On a known road, DirectUpdate orders the hit triangle's
 * vertices, and UpdateObjInfo stores that triangle's look rotation and, when enabled, pulls the
 * car toward the triangle's centre line. AdvFixed turns the car a small step toward the stored
 * rotation, every eleventh step by default when advFix is set, and on misses after a non-bridge
 * road. A wrap of the track index back to the start fires CompletedCheck, which a latch limits to
 * one count per pass and which announces CompletedOneRoad to listeners such as FinishHelper.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Angle steps for SetRotateByMu, read in degrees by RotateTowards: targetAngle scaled by advFixMu
/// when advFix is set, standardAngle otherwise.
/// </summary>
public class LerpModel {

	public float targetTime;
	public float standardTime = 0.05f;
	public float standardAngle = 0.05f;
	public float targetAngle = 0.05f;
}

public partial class DirectFixed : MonoBehaviour {

	public RoadInfo roadInfo;

	public float carSize;
	private Transform car;
	int length;
	public bool mainFix;
	public bool airFix = true;
	public bool middleLineFix;
	public bool advFix;
	/// <summary>
	/// True when DirectUpdate saw a different triangle than last time. UpdateObjInfo recomputes
	/// normal and rotation only then, so on the same triangle both keep their old values.
	/// </summary>
	private bool newCount = true;
	private bool needXVal = true;
	private float _middleFixMu = 1.0f;
	/// <summary>
	/// Centre-line point written by CountRateInTheRoad and used as the target of the middle-line
	/// pull.
	/// </summary>
	private Vector3 v3 = new Vector3();
	/// <summary>
	/// Passed to DirectUpdate as flag; while true, Reverse roads swap the paired vertices.
	/// </summary>
	private bool fixedBool = true;

	private Vector3 carDirection = Vector3.zero;
	private Vector3 tmpVelocity = Vector3.zero;

	private TriangleModel triangleModel;
	private Vector3 normal;
	/// <summary>
	/// Target orientation from the last new triangle, consumed by SetRotateByMu.
	/// </summary>
	private Quaternion rotation;
	private Transform normalAngle;

	private LerpModel lm;
	public float lerp;
	/// <summary>
	/// Result of the latest raycast, shared by DirectUpdate and FixedUpdate's road checks.
	/// </summary>
	public RaycastHit hit;
	public Transform curRoad;
	public Transform prevRoad;
	public Transform resetRoad;
	public int curTriangleIndex;
	public int curTrackIndex;
	public int curRoadIndex;
	public Vector3 point;
	private float downMuRate = 2.0f;
	public float rayDistance = 0.3f;

	private CheckType curCheckType;

	public List<int> completedRoads = new List<int>();
	public List<MeshCollider> extend_Collider;
	public int completedRoad;
	public float downMu;
	/// <summary>
	/// With updateMax 10 and fixStep 1, AdvFixed runs on every eleventh FixedUpdate while advFix is
	/// set.
	/// </summary>
	private int updateCount;
	private int updateMax = 10;
	public int fixStep = 1;

	public float carBodyAngle;
	/// <summary>
	/// Latch for counting a road: CompletedCheck closes it, and FixedUpdate reopens it only once
	/// the car is well inside a road, so crossing the start counts once.
	/// </summary>
	private bool check_complete = true;


	private float _advFixMu = 1.0f;

	void Start () {
		roadInfo = GameObject.Find("3DRoot").GetComponent<RoadInfo>();
		car = this.transform;
		lm = new LerpModel();
		curRoad = null;
		Mesh _m = car.FindChild("NormalPlane").GetComponent<MeshFilter>().mesh;
		// carSize is the world distance between NormalPlane's vertices 0 and 2.
		Vector3 _v = car.FindChild("NormalPlane").TransformPoint(_m.vertices[2]) - car.FindChild("NormalPlane").TransformPoint(_m.vertices[0]);
		carSize = _v.magnitude;
		length = Mathf.RoundToInt(447.03998f / GetComponent<RaceCar>().topSpeedSecond);
	}

	/// <summary>
	/// Takes the triangle last hit by HitPoint's raycast, caches its vertex indices to flag whether
	/// it changed, and passes its vertices to UpdateObjInfo in edge order when mainFix is set. tf
	/// must be the transform the hit carries, since hit.triangleIndex indexes tf's mesh.
	/// </summary>
	public void DirectUpdate(Transform tf, RoadDirection dir, bool flag) {

		if(tf.GetComponent<MeshFilter>() == null) {
			return;
		}

		Mesh _m = tf.GetComponent<MeshFilter>().mesh;
		if(!_m) {
			return;
		}

		int _a = 0, _b = 0, _c = 0;
		int _ta = 0, _tb = 0, _tc = 0;

		// Each triangle is three consecutive entries of the index array.
		_ta = _m.triangles[hit.triangleIndex * 3];
		_tb = _m.triangles[hit.triangleIndex * 3 + 1];
		_tc = _m.triangles[hit.triangleIndex * 3 + 2];


		if(triangleModel == null) {
			triangleModel = new TriangleModel();
		}

		// A different road, compared by name, clears the cache so that its first triangle always
		// counts as new.
		if(triangleModel.tf == null || triangleModel.tf.name != tf.name) {
			triangleModel.tf = tf;
			triangleModel.a = triangleModel.b = triangleModel.c = -1;
		}

		if(triangleModel.a != _ta || triangleModel.b != _tb || triangleModel.c != _tc) {
			triangleModel.a = _ta;
			triangleModel.b = _tb;
			triangleModel.c = _tc;
			newCount = true;
		} else {
			newCount = false;
		}

		// Pairs the two indices exactly 2 apart as a (lower) and b (higher) and takes the
		// remaining one as c; triangle 4, 5, 6 gives a 4, b 6, c 5. If no pair is 2 apart, all
		// three stay 0.
		if(Mathf.Abs(_ta - _tb) == 2) {
			_c = _tc;
			if(_ta < _tb) {
				_a = _ta;
				_b = _tb;
			} else {
				_a = _tb;
				_b = _ta;
			}
		} else if(Mathf.Abs(_ta - _tc) == 2) {
			_c = _tb;
			if(_ta < _tc) {
				_a = _ta;
				_b = _tc;
			} else {
				_a = _tc;
				_b = _ta;
			}
		} else if(Mathf.Abs(_tb - _tc) == 2) {
			_c = _ta;
			if(_tb < _tc) {
				_a = _tb;
				_b = _tc;
			} else {
				_a = _tc;
				_b = _tb;
			}
		}

		float _f = car.rigidbody.velocity.magnitude * 3600f / 1000;

		// On a Reverse road with flag set, the swap reverses the a-to-b edge that UpdateObjInfo
		// uses as forward.
		if(flag && dir == RoadDirection.Reverse) {
			int _swap = _a;
			_a = _b;
			_b = _swap;
		}

		if(mainFix) {
			// The odd vertex goes in as b and the paired one as c, so inside UpdateObjInfo a and c
			// are the two indices 2 apart.
			UpdateObjInfo(tf, _m, _a, _c, _b);
		}
	}

	/// <summary>
	/// Positive inputs add in full, negative ones add at a tenth, and the result is floored at
	/// 0.05: 2 gives 3, -5 gives 0.5, -20 gives 0.05.
	/// </summary>
	public float middleFixMu {
		get {return _middleFixMu;}
		set {
			if(value >= 0) {
				_middleFixMu = 1f + value;
			} else {
				_middleFixMu = 1f + value * 1.0f / 10;
			}
			_middleFixMu = Mathf.Max(_middleFixMu, 0.05f);
		}
	}

	/// <summary>
	/// Pulls the car toward the centre line when the middle-line fix applies, and on a new triangle
	/// recomputes the shared normal and rotation fields.
	/// </summary>
	private void UpdateObjInfo(Transform tf, Mesh m, int a, int b, int c) {

		if(middleLineFix && completedRoad <= roadInfo.RoadCount && !GetComponent<Rigidbody>().isKinematic && advFix) {

			Vector4 _direction = new Vector4();
			CountRateInTheRoad(tf, m, hit.point, a, b, c, ref _direction, ref v3);

			// The step share grows with top speed: topSpeedSecond 40 gives 0.02, times
			// middleFixMu, capped at 1. The car moves that share of the way each call and is held
			// 0.15 above the centre line on world y.
			lerp = 0.0005f * GetComponent<RaceCar>().topSpeedSecond;
			lerp = Mathf.Min((float)System.Math.Round(lerp, 4) * middleFixMu, 1f);

			car.position = Vector3.Lerp(car.position, new Vector3(v3.x, v3.y + 0.15f, v3.z), lerp);
		}

		//----------------up vector----------------
		Vector3 _v0, _v1, _vn;
		_vn = new Vector3();
		_v1 = new Vector3();
		_v0 = _v1;

		if(newCount) {
			// World-space normal of the triangle, from edges a→c and a→b.
			_v0 = tf.TransformPoint(m.vertices[c]) - tf.TransformPoint(m.vertices[a]);
			_v1 = tf.TransformPoint(m.vertices[b]) - tf.TransformPoint(m.vertices[a]);
			normal = Vector3.Cross(_v0, _v1).normalized;

			// Each local axis of the normal that rounds to -1 flips it, tested on the unflipped
			// local vector, so two such axes cancel: local (-0.8, -0.6, 0) rounds to (-1, -1, 0)
			// and ends unflipped.
			_vn = tf.InverseTransformDirection(normal);
			if(Mathf.Round(_vn.x) != 0 && Mathf.Round(_vn.x) < 0) {
				normal *= -1;
			}
			if(Mathf.Round(_vn.y) != 0 && Mathf.Round(_vn.y) < 0) {
				normal *= -1;
			}
			if(Mathf.Round(_vn.z) != 0 && Mathf.Round(_vn.z) < 0) {
				normal *= -1;
			}
		}

		Vector3 _carUp = car.TransformDirection(Vector3.up);
		//-----------------------------------------

		//------------forward vector-------------
		Vector3 _v2, _v3;
		_v2 = new Vector3();
		_v3 = new Vector3();

		if(newCount) {
			_v2 = tf.TransformPoint(m.vertices[c]) - tf.TransformPoint(m.vertices[a]);
			_v3 = car.TransformDirection(Vector3.forward);
			rotation = new Quaternion();
			// Looks along edge a→c with the corrected normal as up; SetRotateByMu later turns the
			// car toward this.
			rotation.SetLookRotation(_v2, normal);
		}
		//----------------------------------------
	}

	/// <summary>
	/// Same normal and look-rotation computation as UpdateObjInfo, done on every call and returned;
	/// it also overwrites the shared normal field.
	/// </summary>
	public Quaternion GetTargetTriangleQuaternion(Transform tf, Mesh m, int a, int b, int c) {
		//----------------up vector----------------
		Vector3 _v0, _v1, _vn;
		_vn = new Vector3();
		_v1 = new Vector3();
		_v0 = _v1;

		_v0 = tf.TransformPoint(m.vertices[c]) - tf.TransformPoint(m.vertices[a]);
		_v1 = tf.TransformPoint(m.vertices[b]) - tf.TransformPoint(m.vertices[a]);

		normal = Vector3.Cross(_v0, _v1).normalized;
		_vn = tf.InverseTransformDirection(normal);
		if(Mathf.Round(_vn.x) != 0 && Mathf.Round(_vn.x) < 0) {
			normal *= -1;
		}
		if(Mathf.Round(_vn.y) != 0 && Mathf.Round(_vn.y) < 0) {
			normal *= -1;
		}
		if(Mathf.Round(_vn.z) != 0 && Mathf.Round(_vn.z) < 0) {
			normal *= -1;
		}
		//-----------------------------------------

		//------------forward vector-------------
		Vector3 _v2;
		_v2 = new Vector3();
		_v2 = tf.TransformPoint(m.vertices[c]) - tf.TransformPoint(m.vertices[a]);
		Quaternion _quaternion = new Quaternion();
		_quaternion.SetLookRotation(_v2, normal);
		//----------------------------------------
		return _quaternion;
	}

	/// <summary>
	/// Returns the world midpoint of a and b, and the world vector from there to the midpoint of c
	/// and b: a segment parallel to edge a–c at half its length. Local a (2,0,0), b (0,0,0), c
	/// (0,0,4) under an identity transform give (1,0,0) and (-1,0,2).
	/// </summary>
	public Vector3[] GetTriangleMiddleLine(Transform tf, Mesh m, int a, int b, int c) {

		Vector3 _v3, _v0, _v4, _v5;
		_v0 = m.vertices[a] - m.vertices[b];

		_v3 = _v0 / 2;
		Vector3 _v1 = _v3;
		_v3 = tf.TransformPoint(_v3 + m.vertices[b]);

		_v4 = m.vertices[c] - m.vertices[b];
		_v4 = _v4 / 2;
		Vector3 _v2 = _v4;
		_v4 = tf.TransformPoint(_v4 + m.vertices[b]);

		_v5 = _v4 - _v3;

		return new Vector3[] {_v3, _v5};
	}

	/// <summary>
	/// Where point lies along the triangle's stretch of the road's centre line, with a and c the two
	/// vertices on one road edge and b the one on the other (CountABC's order). direction gets the
	/// middle line (GetTriangleMiddleLine) in xyz and in w the rate: point's distance along it over
	/// its length, 0 at its start and 1 at its end, outside that before or past it. middlePosition
	/// gets the centre-line point at that rate.
	/// </summary>
	public void CountRateInTheRoad(Transform tf, Mesh m, Vector3 point, int a, int b, int c, ref Vector4 direction, ref Vector3 middlePosition) {
		Vector3[] _line = GetTriangleMiddleLine(tf, m, a, b, c);
		Vector3 _v = point - _line[0];
		float _length = _line[1].magnitude;

		// The projection of the start-to-point vector on the middle line, as a share of its length.
		float _rate = (_v.x * _line[1].x + _v.y * _line[1].y + _v.z * _line[1].z) / (_length * _length);

		direction = new Vector4(_line[1].x, _line[1].y, _line[1].z, _rate);
		// Continuing the middle-line example, point (0.5,0,1) gives rate 2.5/5 = 0.5 and middle
		// position (0.5,0,1).
		middlePosition = _line[0] + _line[1] * _rate;
	}

	/// <summary>
	/// Raycasts from HitRay against the Default layer only, up to rayDistance, and updates the
	/// road-tracking fields from what it hits.
	/// </summary>
	private void HitPoint() {

		Transform middleRay = car.FindChild("HitRay");
		Vector3 _direction = Vector3.zero;

		// Sync roads cast straight down in world space; other check types cast along HitRay's own
		// down axis, so the ray tilts with the car.
		if(curCheckType == CheckType.Sync) {
			_direction = -Vector3.up;
		} else {
			_direction = middleRay.TransformDirection(-Vector3.up);
		}

		int layer = LayerMask.NameToLayer("Default");
		LayerMask layer1 = 1 << layer;

		if(Physics.Raycast(middleRay.position, _direction, out hit, rayDistance, layer1.value)) {
			Transform hTf = hit.transform;
			string n = hit.transform.name;
			point = hit.point;

			if(roadInfo.info.ContainsKey(hTf)) {
				curTrackIndex = roadInfo.GetTrackIndex(hTf);
				curRoadIndex = roadInfo.GetRoadIndex(hTf);
			}
			if(hTf != null) {
				// Check type and previous or reset road are updated only while the car was already
				// on a known road and CheckState is abled. Staying on the same road records it as
				// resetRoad; leaving it records the old one as prevRoad.
				if(curRoad != null && roadInfo.info.ContainsKey(curRoad) && GetComponent<CheckState>().abled) {
					RoadCheckType rType = hit.transform.GetComponent<RoadCheckType>();

					if(rType == null) {
						curCheckType = CheckType.Auto;
					} else {
						if(rType.type != curCheckType) {
							curCheckType = rType.type;
						}
					}

					if(hit.transform != curRoad) {
						prevRoad = curRoad;
					} else {
						resetRoad = curRoad;
					}
				}

				curRoad = hit.transform;
				// Alignment runs only on roads RoadInfo knows and only while the body is
				// simulated.
				if(roadInfo.info.ContainsKey(hTf) && !rigidbody.isKinematic) {
					curTriangleIndex = hit.triangleIndex;

					DirectUpdate(hit.transform, roadInfo.info[hTf].roadDirection, fixedBool);
				}


			} else if(curRoad != null && roadInfo.info.ContainsKey(curRoad) && GetComponent<CheckState>().abled) {
				resetRoad = curRoad;
			}

		} else {
			// A miss saves curRoad for reset and then clears it; unless the last road left was a
			// Bridge, the car keeps turning toward the stored rotation.
			if(curRoad != null && roadInfo.info.ContainsKey(curRoad) && GetComponent<CheckState>().abled) {
				resetRoad = curRoad;
			}
			curRoad = null;

			if(prevRoad != null && prevRoad.GetComponent<RoadProperty>().type != RoadType.Bridge) {
				AdvFixed();
			}
		}
	}

	/// <summary>
	/// Runs CheckState and CountDistance first, then the raycast and downforce, then the
	/// road-completion tests, then the periodic rotation.
	/// </summary>
	void FixedUpdate () {
		GetComponent<CheckState>().Check();
		GetComponent<CountDistance>().UpdateCalculate();

		if(!rigidbody.isKinematic) {
			HitPoint();

			if(airFix) {
				// Downforce acts along the car's own down axis: mass 1000 gives downMu 1200 and a
				// force of 600 with downMuRate 2.
				downMu = (float)System.Math.Round(1.2f * car.rigidbody.mass, 4);
				car.rigidbody.AddRelativeForce(-Vector3.up * downMu / downMuRate);
			}
		} else {
			curRoad = null;
		}

		// Completion is tested only while the car is on one of the first six track pieces (indices
		// 0 to 5) of a known road.
		if(hit.transform != null && roadInfo.info.ContainsKey(hit.transform) && roadInfo.info[hit.transform].trackIndex >= 0 && roadInfo.info[hit.transform].trackIndex <= 5) {

			if(prevRoad != null) {
				curRoad = hit.transform;
				int _curRoadTrackIndex = roadInfo.GetTrackIndex(curRoad);
				int _prevRoadTrackIndex = roadInfo.GetTrackIndex(prevRoad);
				int _prevRoadRoadIndex = roadInfo.GetRoadIndex(prevRoad);

				// A wrap back to the start counts: with 100 pieces on the previous road, going
				// from track 95 to 2 is lower, more than 5 back and past 90, so it counts. The
				// road index comes from the name's character after a leading r.
				if(_curRoadTrackIndex < _prevRoadTrackIndex && Mathf.Abs(_curRoadTrackIndex - _prevRoadTrackIndex) > 5 && _prevRoadTrackIndex > RoadInfo.singleTrackCount[_prevRoadRoadIndex - 1] - 10) {
					int _curRoadIndex = System.Convert.ToInt32(hit.transform.name.Substring("r".Length, 1));
					CheckCompleted(_curRoadIndex);
				}
			} else {
				// With no previous road yet, touching the start counts at once if the latch is
				// open.
				int _curRoadIndex = System.Convert.ToInt32(hit.transform.name.Substring("r".Length, 1));
				CheckCompleted(_curRoadIndex);
			}
		}

		// After a reset, the road the car lands on becomes prevRoad, so the next wrap test starts
		// from it.
		if(hit.transform != null && roadInfo.info.ContainsKey(hit.transform) && GetComponent<CheckState>().abled && GetComponent<ResetCar>().reseted) {
			prevRoad = hit.transform;
			GetComponent<ResetCar>().reseted = false;
		}

		if(hit.transform != null && roadInfo.info.ContainsKey(hit.transform) && !check_complete) {
			int _curTrackIndex = roadInfo.GetTrackIndex(hit.transform);
			int _curRoadIndex = roadInfo.GetRoadIndex(hit.transform);

			// Reopens the latch between piece 11 and ten pieces before the end; with 100 pieces,
			// that is 11 to 89.
			if(_curTrackIndex > 10 && _curTrackIndex < RoadInfo.singleTrackCount[_curRoadIndex - 1] - 10) {
				UnityEngine.Debug.Log("Recheck : < " + transform.parent.name + " >");
				check_complete = true;
			}
		}

		if(advFix) {
			updateCount++;
			if(updateCount > updateMax * fixStep) {
				AdvFixed();
				updateCount = 0;
			}
		}
	}

	/// <summary>
	/// Public entry to the latched completion count.
	/// </summary>
	public void CheckCompleted(int _curRoadIndex) {
		CompletedCheck(_curRoadIndex);
	}

	private void CompletedCheck(int roadIndex) {

		if(!check_complete) {
			return;
		}
		// Closing the latch before counting lets only one completion through until FixedUpdate
		// reopens it.
		check_complete = false;

		completedRoad++;
		completedRoads.Add(roadIndex);
		UnityEngine.Debug.Log("Complete Round : " + roadIndex);
		// FinishHelper handles this dispatch with the new count and this car.
		Messenger.DispatchEvent<int, Transform>(FinishHelper.CompletedOneRoad, completedRoad, this.transform);
	}

	/// <summary>
	/// Counts roadIndex only when it follows the last recorded index, wrapping from 4 to 1;
	/// completedRoads must hold at least one entry.
	/// </summary>
	private void CountCompleted(int roadIndex) {
		int _roadIndex = completedRoads[completedRoads.Count - 1] + 1;

		if(_roadIndex > 4) {
			_roadIndex = 1;
		}

		if(roadIndex == _roadIndex) {
			completedRoad++;
			completedRoads.Add(roadIndex);
			UnityEngine.Debug.Log("Complete Round : " + roadIndex);
			Messenger.DispatchEvent<int, Transform>(FinishHelper.CompletedOneRoad, completedRoad, this.transform);
		}
	}

	/// <summary>
	/// Like middleFixMu, plus half of the absolute carBodyAngle read at set time: angle 4 and value
	/// 0 give 3.
	/// </summary>
	public float advFixMu {
		get {return _advFixMu;}
		set {
			if(value >= 0) {
				_advFixMu = 1f + Mathf.Abs(carBodyAngle * 0.5f) + value;
			} else {
				_advFixMu = 1f + Mathf.Abs(carBodyAngle * 0.5f) + value * 1.0f / 10;
			}
			_advFixMu = Mathf.Max(_advFixMu, 0.05f);
		}
	}

	private void AdvFixed() {
		// Turns only a simulated car that has mainFix on and a known previous road.
		if(!rigidbody.isKinematic && mainFix && prevRoad != null && roadInfo.info.ContainsKey(prevRoad)) {
			SetRotateByMu();
		}
	}

	private void SetRotateByMu() {
		Quaternion _q = new Quaternion();
		// Degree step per call: targetAngle 0.05 with advFixMu 3 turns up to 0.15 degrees, capped
		// at 1; standardAngle is used when advFix is off.
		float _f = Mathf.Min(lm.targetAngle * advFixMu, 1f);

		if(!advFix) {
			_f = lm.standardAngle;
		}

		_q = Quaternion.RotateTowards(car.rotation, rotation, _f);

		// A result whose components print as NaN is discarded, and car.rotation is left as it was.
		if(_q.ToString() != "(NaN, NaN, NaN, NaN)") {
			car.rotation = _q;
		}
	}
}
