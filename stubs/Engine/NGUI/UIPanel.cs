// Stand-in for NGUI's UIPanel: the clip area of a group of widgets. The area is baseClipRegion
// (centre x, y; size z, w; a zero size clips nothing) moved by clipOffset; scrolling moves the
// panel object and takes the same amount off clipOffset, so the area stays put on screen.
using UnityEngine;

public class UIPanel : UIRect
{
	public delegate void OnClippingMoved(UIPanel panel);

	public Vector4 baseClipRegion = Vector4.zero;
	public bool cullWhileDragging = true;
	public OnClippingMoved onClipMove;
	float mAlpha = 1f;
	Vector2 mClipOffset = Vector2.zero;

	public override float alpha
	{
		get { return mAlpha; }
		set { mAlpha = Mathf.Clamp01(value); }
	}

	public Vector2 clipOffset
	{
		get { return mClipOffset; }
		set
		{
			if (mClipOffset == value) return;
			mClipOffset = value;
			if (onClipMove != null) onClipMove(this);
		}
	}

	internal bool clips
	{
		get { return baseClipRegion.z > 0f && baseClipRegion.w > 0f; }
	}

	/// <summary>
	/// The clip area in the panel's space; without clipping, the screen.
	/// </summary>
	public Vector4 finalClipRegion
	{
		get
		{
			if (!clips) return new Vector4(0f, 0f, Screen.width, Screen.height);
			return new Vector4(baseClipRegion.x + mClipOffset.x, baseClipRegion.y + mClipOffset.y, baseClipRegion.z, baseClipRegion.w);
		}
	}

	public float width
	{
		get { return finalClipRegion.z; }
	}

	public override Vector3[] worldCorners
	{
		get
		{
			Vector4 r = finalClipRegion;
			return Corners(r.x, r.y, r.z, r.w);
		}
	}

	/// <summary>
	/// Nothing is drawn, so there is nothing to rebuild.
	/// </summary>
	public void Refresh() { }

	public void Update() { }

	/// <summary>
	/// Moves the panel object to a local position and shifts the clip offset back by the same
	/// amount (how scroll views and SpringPanel scroll the content).
	/// </summary>
	internal void MoveTo(Vector3 localPosition)
	{
		Vector3 delta = localPosition - transform.localPosition;
		transform.localPosition = localPosition;
		clipOffset = new Vector2(mClipOffset.x - delta.x, mClipOffset.y - delta.y);
	}
}
