// Stand-in for NGUI's widgets: UIWidget (colour, alpha, size), UIBasicSprite (fill), UISprite (atlas
// sprite by name), UI2DSprite (Unity sprite) and UILabel (text, font). They hold their state only;
// the host prints it.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	[SerializeField] protected Color mColor = Color.white;
	[SerializeField] protected int mWidth = 100;
	[SerializeField] protected int mHeight = 100;

	public Color color { get { return mColor; } set { mColor = value; } }
	public float alpha { get { return mColor.a; } set { mColor.a = value; } }
	public int width { get { return mWidth; } set { mWidth = value; } }
	public int height { get { return mHeight; } set { mHeight = value; } }

	// Sets the size to the native size of what the widget shows.
	public virtual void MakePixelPerfect() { }
}

public class UIBasicSprite : UIWidget
{
	[SerializeField] protected float mFillAmount = 1f;

	public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
}

// Without atlases the sprite has no native size, so MakePixelPerfect keeps the size.
public class UISprite : UIBasicSprite
{
	[SerializeField] string mSpriteName = "";

	public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }
}

public class UI2DSprite : UIBasicSprite
{
	[SerializeField] Sprite mSprite;

	public Sprite sprite2D { get { return mSprite; } set { mSprite = value; } }

	public override void MakePixelPerfect()
	{
		if (mSprite == null) return;
		mWidth = Mathf.RoundToInt(mSprite.rect.width);
		mHeight = Mathf.RoundToInt(mSprite.rect.height);
	}
}

public class UILabel : UIWidget
{
	[SerializeField] string mText = "";
	[SerializeField] Font mTrueTypeFont;

	public string text { get { return mText; } set { mText = value; } }
	public Font trueTypeFont { get { return mTrueTypeFont; } set { mTrueTypeFont = value; } }
}
