// Stand-in for NGUI's sprites: UIBasicSprite (fill amount), UISprite (a sprite named in an atlas),
// UITexture (a widget showing a texture) and UIAtlas (the atlas, holding nothing here).
using UnityEngine;

public class UIBasicSprite : UIWidget
{
	float mFillAmount = 1f;

	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = Mathf.Clamp01(value); }
	}
}

public class UISprite : UIBasicSprite
{
	public UIAtlas atlas;
	public string spriteName;
}

public class UITexture : UIBasicSprite
{
}

public class UIAtlas : MonoBehaviour
{
}
