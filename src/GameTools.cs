using UnityEngine;

/// <summary>
/// Shared helpers: finding children by path, wiring buttons and toggles, creating prefabs, pausing
/// the game and converting numbers and table strings. The GameObject helpers work as extensions too.
/// </summary>
public static class GameTools
{
	public static T GetComponent<T>(this GameObject gameObject, string path) where T : Component
	{
		GameObject child = GetGameObject(gameObject, path);
		return (child != null) ? child.GetComponent<T>() : null;
	}

	public static GameObject GetGameObject(this GameObject gameObject, string path)
	{
		Transform child = gameObject.transform.FindChild(path);
		return (child != null) ? child.gameObject : null;
	}

	public static UIButton SetButton(this GameObject gameObject, string path, EventDelegate.Callback onClick)
	{
		UIButton button = GetComponent<UIButton>(gameObject, path);
		EventDelegate.Add(button.onClick, onClick);
		return button;
	}

	public static UIToggle GetToggle(this GameObject gameObject, string path, EventDelegate.Callback onChange)
	{
		UIToggle toggle = GetComponent<UIToggle>(gameObject, path);
		EventDelegate.Add(toggle.onChange, onChange);
		return toggle;
	}

	public static GameObject Create(string path, GameObject parent = null)
	{
		return Create((GameObject)Resources.Load(path), parent);
	}

	public static GameObject Create(GameObject prefab, GameObject parent = null)
	{
		GameObject gameObject = (GameObject)Object.Instantiate(prefab);
		SetParent(gameObject, parent);
		return gameObject;
	}

	public static GameObject Create(GameObject prefab, Vector3 position, Quaternion rotation, GameObject parent)
	{
		GameObject gameObject = (GameObject)Object.Instantiate(prefab, position, rotation);
		SetParent(gameObject, parent);
		return gameObject;
	}

	/// <summary>
	/// Hangs the child under the parent (or at the root for null) and keeps its local position,
	/// rotation and scale as they were in the prefab.
	/// </summary>
	public static void SetParent(GameObject child, GameObject parent)
	{
		if (parent == null)
		{
			return;
		}
		Vector3 position = child.transform.localPosition;
		Quaternion rotation = child.transform.localRotation;
		Vector3 scale = child.transform.localScale;
		child.transform.parent = parent.transform;
		child.transform.localPosition = position;
		child.transform.localRotation = rotation;
		child.transform.localScale = scale;
	}

	public static void SetLayer(GameObject gameObject, int layer)
	{
		gameObject.layer = layer;
		foreach (Transform child in gameObject.transform)
		{
			SetLayer(child.gameObject, layer);
		}
	}

	public static void GamePause(bool isPause)
	{
		Time.timeScale = isPause ? 0f : 1f;
	}

	public static void RecoverTime()
	{
		Time.timeScale = 1f;
	}

	public static int Float2Int(float value)
	{
		return (int)value;
	}

	public static float Int2Float(int value)
	{
		return value;
	}

	public static string Float2String(float value)
	{
		return Float2Int(value).ToString();
	}

	/// <summary>
	/// Two decimals at most, e.g. 4.125 gives "4.13" and 4 gives "4".
	/// </summary>
	public static string FloatLimit2(float value)
	{
		return value.ToString("0.##");
	}

	public static int String2Int(string text)
	{
		return int.Parse(text);
	}

	public static float String2Float(string text)
	{
		return float.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// "1" and "true" are true, anything else false (the tables write flags as "0" and "1").
	/// </summary>
	public static bool String2Bool(string text)
	{
		return text == "1" || text.ToLower() == "true";
	}

	/// <summary>
	/// Two-digit names so a grid sorted by name keeps index order: 7 gives "07".
	/// </summary>
	public static string IndexToName(int index)
	{
		return index < 10 ? "0" + index : index.ToString();
	}

	public static bool IsRandom(float probability)
	{
		return Random.Range(0f, 1f) < probability;
	}
}
