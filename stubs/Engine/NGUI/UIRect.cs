// Stand-in for NGUI's UIRect: the base of widgets and panels (alpha, the cached transform, the
// parent rect, the four world corners).
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public abstract float alpha { get; set; }

	public Transform cachedTransform
	{
		get { return transform; }
	}

	/// <summary>
	/// The nearest UIRect on a parent object.
	/// </summary>
	public UIRect parent
	{
		get
		{
			Transform p = transform.parent;
			return p == null ? null : NGUITools.FindInParents<UIRect>(p);
		}
	}

	/// <summary>
	/// Bottom-left, top-left, top-right, bottom-right, in world space.
	/// </summary>
	public abstract Vector3[] worldCorners { get; }

	/// <summary>
	/// Nothing is cached here, so there is nothing to throw away.
	/// </summary>
	public virtual void Invalidate(bool includeChildren) { }

	// The corners of a rectangle centred at (x, y) in this object's space, taken to world space.
	protected Vector3[] Corners(float x, float y, float w, float h)
	{
		Transform t = transform;
		float x0 = x - w * 0.5f, x1 = x + w * 0.5f, y0 = y - h * 0.5f, y1 = y + h * 0.5f;
		return new Vector3[]
		{
			t.TransformPoint(new Vector3(x0, y0, 0f)),
			t.TransformPoint(new Vector3(x0, y1, 0f)),
			t.TransformPoint(new Vector3(x1, y1, 0f)),
			t.TransformPoint(new Vector3(x1, y0, 0f)),
		};
	}
}
