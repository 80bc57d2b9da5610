// Stand-in for the NGUI toolkit's widgets: components that hold what the screens show.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	Color mColor = Color.white;
	Material mMaterial;

	public Color color { get { return mColor; } set { mColor = value; } }

	public Material material { get { return mMaterial; } set { mMaterial = value; } }

	public virtual Texture mainTexture {
		get { return material != null ? material.mainTexture : null; }
		set { if (material != null) material.mainTexture = value; }
	}

	public int width { get; set; }
	public int height { get; set; }

	// The engine sizes the widget to its texture here; nothing reads that size, so none is taken.
	public void MakePixelPerfect() { }
}

public class UILabel : UIWidget
{
	public string text { get; set; } = "";
	public Color effectColor { get; set; } = Color.white;
}

public class UISprite : UIWidget
{
	public string spriteName { get; set; } = "";
}

public class UITexture : UIWidget
{
	Texture mTexture;

	// Its own texture, else the material's.
	public override Texture mainTexture {
		get { return mTexture != null ? mTexture : base.mainTexture; }
		set { mTexture = value; }
	}
}

public static class NGUITools
{
	// Adds a child object to go carrying a new widget of type T.
	public static T AddWidget<T>(GameObject go) where T : UIWidget
	{
		GameObject child = new GameObject(typeof(T).Name);
		child.transform.parent = go.transform;
		child.transform.localPosition = Vector3.zero;
		child.transform.localScale = new Vector3(1f, 1f, 1f);
		return child.AddComponent<T>();
	}
}
