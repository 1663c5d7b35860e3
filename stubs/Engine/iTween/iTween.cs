// Stand-in for iTween: MoveTo (along a "path" of points, or to a "position"), MoveBy ("x", "y",
// "z" or "amount", in the object's own axes) and RotateBy (turns: 1 = 360 degrees) run over
// "time" seconds (default 1) after "delay", eased by "easetype" (linear or easeInOutCubic; other
// names run linear), repeated by "looptype" loop/pingPong. A component on the target does the
// work each frame; when it ends it sends "oncomplete" (with "oncompleteparams") to
// "oncompletetarget" or the target, and removes itself. Keys are not case-sensitive.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeInOutCubic,
	}

	public enum LoopType
	{
		none,
		loop,
		pingPong,
	}

	enum Kind
	{
		Move,
		MoveBy,
		RotateBy,
	}

	Kind mKind;
	Hashtable mArgs;
	Vector3[] mPoints;
	Vector3 mAmount;
	Vector3 mStartPos;
	Quaternion mStartRot;
	float mTime = 1f;
	float mWait;
	float mElapsed;
	EaseType mEase = EaseType.linear;
	LoopType mLoop = LoopType.none;
	bool mBack;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Vector3 start = target.transform.position;
		Vector3[] points;
		if (args.Contains("path"))
		{
			IList path = (IList)args["path"];
			points = new Vector3[path.Count + 1];
			points[0] = start;
			for (int i = 0; i < path.Count; ++i)
				points[i + 1] = path[i] is Transform ? ((Transform)path[i]).position : (Vector3)path[i];
		}
		else
		{
			object pos = args["position"];
			points = new Vector3[] { start, pos is Transform ? ((Transform)pos).position : (Vector3)pos };
		}
		Launch(target, Kind.Move, args).mPoints = points;
	}

	public static void MoveBy(GameObject target, Hashtable args)
	{
		Launch(target, Kind.MoveBy, args).mAmount = target.transform.rotation * Amount(args);
	}

	public static void RotateBy(GameObject target, Hashtable args)
	{
		Launch(target, Kind.RotateBy, args).mAmount = Amount(args) * 360f;
	}

	static Vector3 Amount(Hashtable args)
	{
		Vector3 v = args.Contains("amount") ? (Vector3)args["amount"] : Vector3.zero;
		if (args.Contains("x")) v.x = ToFloat(args["x"]);
		if (args.Contains("y")) v.y = ToFloat(args["y"]);
		if (args.Contains("z")) v.z = ToFloat(args["z"]);
		return v;
	}

	static float ToFloat(object o)
	{
		return Convert.ToSingle(o, System.Globalization.CultureInfo.InvariantCulture);
	}

	static T ToEnum<T>(object o, T fallback) where T : struct
	{
		if (o is T) return (T)o;
		T value;
		return o != null && Enum.TryParse(o.ToString(), true, out value) ? value : fallback;
	}

	static iTween Launch(GameObject target, Kind kind, Hashtable args)
	{
		iTween tw = target.AddComponent<iTween>();
		tw.mKind = kind;
		tw.mArgs = args;
		tw.mStartPos = target.transform.position;
		tw.mStartRot = target.transform.localRotation;
		if (args.Contains("time")) tw.mTime = ToFloat(args["time"]);
		if (args.Contains("delay")) tw.mWait = ToFloat(args["delay"]);
		tw.mEase = ToEnum(args["easetype"], EaseType.linear);
		tw.mLoop = ToEnum(args["looptype"], LoopType.none);
		return tw;
	}

	void Update()
	{
		float delta = Time.deltaTime;
		if (mWait > 0f)
		{
			mWait -= delta;
			return;
		}
		mElapsed += delta;
		bool end = mTime <= 0f || mElapsed >= mTime;
		float t = end ? 1f : mElapsed / mTime;
		Apply(Ease(mBack ? 1f - t : t));
		if (!end) return;

		if (mLoop != LoopType.none)
		{
			mElapsed = 0f;
			if (mLoop == LoopType.pingPong) mBack = !mBack;
			return;
		}
		Destroy(this);
		if (mArgs.Contains("oncomplete"))
		{
			GameObject receiver = mArgs["oncompletetarget"] as GameObject;
			if (receiver == null) receiver = gameObject;
			receiver.SendMessage((string)mArgs["oncomplete"], mArgs["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
		}
	}

	float Ease(float t)
	{
		if (mEase != EaseType.easeInOutCubic) return t;
		return t < 0.5f ? 4f * t * t * t : 1f - Mathf.Pow(-2f * t + 2f, 3f) * 0.5f;
	}

	void Apply(float t)
	{
		Transform tr = transform;
		switch (mKind)
		{
			case Kind.Move:
				tr.position = AlongPath(t);
				break;
			case Kind.MoveBy:
				tr.position = mStartPos + mAmount * t;
				break;
			case Kind.RotateBy:
				tr.localRotation = mStartRot * Quaternion.Euler(mAmount * t);
				break;
		}
	}

	// The point at fraction t of the path's length, going straight between its points.
	Vector3 AlongPath(float t)
	{
		float total = 0f;
		for (int i = 1; i < mPoints.Length; ++i) total += Vector3.Distance(mPoints[i - 1], mPoints[i]);
		float left = t * total;
		for (int i = 1; i < mPoints.Length; ++i)
		{
			float len = Vector3.Distance(mPoints[i - 1], mPoints[i]);
			if (left <= len && len > 0f) return Vector3.Lerp(mPoints[i - 1], mPoints[i], left / len);
			left -= len;
		}
		return mPoints[mPoints.Length - 1];
	}
}
