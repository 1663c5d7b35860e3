// Stand-in for NGUI's UIWidget: a rectangle of a given size and colour, centred on its object
// (nothing is drawn). isVisible tells whether it lies inside its panel's clip area.
using UnityEngine;

public class UIWidget : UIRect
{
	public Color color = Color.white;
	int mWidth = 100;
	int mHeight = 100;
	Texture mTexture;

	public override float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}

	public int width
	{
		get { return mWidth; }
		set { mWidth = value; }
	}

	public int height
	{
		get { return mHeight; }
		set { mHeight = value; }
	}

	public void SetDimensions(int w, int h)
	{
		mWidth = w;
		mHeight = h;
	}

	public virtual Texture mainTexture
	{
		get { return mTexture; }
		set { mTexture = value; }
	}

	public override Vector3[] worldCorners
	{
		get { return Corners(0f, 0f, mWidth, mHeight); }
	}

	/// <summary>
	/// Enabled, active, not transparent, and overlapping the clip area of its panel (if it clips).
	/// </summary>
	public bool isVisible
	{
		get
		{
			if (!enabled || !gameObject.activeInHierarchy || color.a <= 0.001f) return false;
			UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
			if (panel == null || !panel.clips) return true;
			Vector3[] p = panel.worldCorners;
			Vector3[] w = worldCorners;
			float minX = Mathf.Min(w[0].x, w[2].x), maxX = Mathf.Max(w[0].x, w[2].x);
			float minY = Mathf.Min(w[0].y, w[2].y), maxY = Mathf.Max(w[0].y, w[2].y);
			return maxX >= Mathf.Min(p[0].x, p[2].x) && minX <= Mathf.Max(p[0].x, p[2].x)
				&& maxY >= Mathf.Min(p[0].y, p[2].y) && minY <= Mathf.Max(p[0].y, p[2].y);
		}
	}
}
