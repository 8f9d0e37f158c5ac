// Stand-in for NGUI's widgets (UIWidget, UILabel, UIBasicSprite, UISprite, UIFont): they hold their state, nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	public Color color = Color.white;
	public int width = 100;
	public int height = 100;
	public Pivot pivot = Pivot.Center;

	public GameObject cachedGameObject { get { return gameObject; } }

	/// <summary>Pivot as a fraction of the size: (0,0) bottom left, (1,1) top right.</summary>
	public Vector2 pivotOffset
	{
		get
		{
			int i = (int)pivot;
			return new Vector2((i % 3) * 0.5f, 1f - (i / 3) * 0.5f);
		}
	}
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UIFont : MonoBehaviour
{
	public int defaultSize = 16;
}

public class UIBasicSprite : UIWidget
{
	public enum Flip { Nothing, Horizontally, Vertically, Both }

	public Flip flip = Flip.Nothing;
}

public class UISprite : UIBasicSprite
{
	public string spriteName = "";

	/// <summary>No atlas holds sprite sizes here, so the size stays as it is.</summary>
	public void AdjustBaseSize() { }
}
