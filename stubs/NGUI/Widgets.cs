// Stand-in for NGUI (global namespace, as NGUI): only what the game's scripts use; see DESIGN.md.
// Widgets and containers hold their values; nothing is drawn. UIGrid lays its children out.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int width = 100, height = 100;
	public float alpha { get => color.a; set => color.a = value; }
	public Vector2 localSize => new Vector2(width, height);
	public void SetDimensions(int w, int h) { width = w; height = h; }
	/// <summary>Resets the scale, as NGUI does; the size stays (there are no atlases here).</summary>
	public void MakePixelPerfect() => transform.localScale = Vector3.one;
}

public class UILabel : UIWidget
{
	public string text = "";
	public int fontSize = 16;
}

public class UISprite : UIWidget
{
	public string spriteName = "";
	public float fillAmount = 1f;
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
	/// <summary>Clip centre (x, y) and size (z, w); a size of 0 means no clipping.</summary>
	public Vector4 baseClipRegion;
	public void SetDirty() { }
	public Vector2 GetViewSize() =>
		baseClipRegion.z > 0 ? new Vector2(baseClipRegion.z, baseClipRegion.w) : new Vector2(Screen.width, Screen.height);
}

public class UIRoot : MonoBehaviour
{
	public int maximumHeight = 1536;
}

/// <summary>Records where it was told to scroll.</summary>
public class UIScrollView : MonoBehaviour
{
	public Vector2 dragAmount;
	public void SetDragAmount(float x, float y, bool updateScrollbars) => dragAmount = new Vector2(x, y);
	public void UpdatePosition() { }
}

public class UIWidgetContainer : MonoBehaviour { }

/// <summary>
/// Lays children out in cells, row by row (Horizontal) or column by column (Vertical), maxPerLine
/// to a line (0: one line); inactive children are skipped while hideInactive. It lays out on
/// Start and whenever it is enabled (the next Update), then turns itself off, as NGUI's grid does.
/// </summary>
public class UIGrid : UIWidgetContainer
{
	public enum Arrangement { Horizontal, Vertical }
	public enum Sorting { None, Alphabetic }
	public Arrangement arrangement;
	public Sorting sorting;
	public float cellWidth = 200f, cellHeight = 200f;
	public int maxPerLine;
	public bool hideInactive = true;

	void Start() { Reposition(); enabled = false; }
	void Update() { Reposition(); enabled = false; }

	public void Reposition()
	{
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (t && (!hideInactive || t.gameObject.activeSelf)) list.Add(t);
		}
		if (sorting == Sorting.Alphabetic) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		for (int i = 0; i < list.Count; i++)
		{
			int line = maxPerLine > 0 ? i / maxPerLine : 0, slot = maxPerLine > 0 ? i % maxPerLine : i;
			int col = arrangement == Arrangement.Horizontal ? slot : line, row = arrangement == Arrangement.Horizontal ? line : slot;
			list[i].localPosition = new Vector3(col * cellWidth, -row * cellHeight, list[i].localPosition.z);
		}
	}
}
