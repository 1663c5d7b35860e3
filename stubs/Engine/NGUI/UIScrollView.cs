// Stand-in for NGUI's UIScrollView: a scrolling panel. It holds the movement axis and the drag
// state the game reads (there is no touch input, so nothing drags it); bounds measures the
// widgets under it, and ResetPosition scrolls the content back to its top-left corner.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public enum Movement
	{
		Horizontal,
		Vertical,
		Unrestricted,
	}

	public delegate void OnDragNotification();

	public Movement movement = Movement.Horizontal;
	public bool restrictWithinPanel = true;
	public Vector3 currentMomentum = Vector3.zero;
	public OnDragNotification onDragFinished;

	public UIPanel panel
	{
		get { return GetComponent<UIPanel>(); }
	}

	public bool canMoveHorizontally
	{
		get { return movement == Movement.Horizontal || movement == Movement.Unrestricted; }
	}

	public bool canMoveVertically
	{
		get { return movement == Movement.Vertical || movement == Movement.Unrestricted; }
	}

	/// <summary>
	/// The box around the corners of the active widgets under the scroll view, in its own space.
	/// </summary>
	public Bounds bounds
	{
		get
		{
			Transform t = transform;
			bool any = false;
			Bounds b = new Bounds(Vector3.zero, Vector3.zero);
			foreach (UIWidget w in GetComponentsInChildren<UIWidget>())
			{
				foreach (Vector3 corner in w.worldCorners)
				{
					Vector3 p = t.InverseTransformPoint(corner);
					if (!any) b = new Bounds(p, Vector3.zero);
					else b.Encapsulate(p);
					any = true;
				}
			}
			return b;
		}
	}

	/// <summary>
	/// Scrolls so the content's left edge (horizontal) or top edge (vertical) meets the clip
	/// area's, and stops any momentum.
	/// </summary>
	public void ResetPosition()
	{
		UIPanel p = panel;
		currentMomentum = Vector3.zero;
		if (p == null || GetComponentsInChildren<UIWidget>().Length == 0) return;
		Bounds b = bounds;
		Vector4 clip = p.finalClipRegion;
		Vector3 move = Vector3.zero;
		if (canMoveHorizontally) move.x = (clip.x - clip.z * 0.5f) - b.min.x;
		if (canMoveVertically) move.y = (clip.y + clip.w * 0.5f) - b.max.y;
		p.MoveTo(transform.localPosition + move);
	}
}
