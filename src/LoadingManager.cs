using UnityEngine;

/// <summary>
/// Loads a scene behind the loading panel, which it keeps across scene loads.
/// </summary>
public class LoadingManager : MonoBehaviour
{
	private const string PANEL_LOADING = "Panel_Loading";

	private static LoadingManager instance;
	private PanelLoading panelLoading;
	private string levelName;

	public static LoadingManager GetInstance()
	{
		return instance;
	}

	void Awake()
	{
		instance = this;
		DontDestroyOnLoad(gameObject);
		panelLoading = gameObject.GetComponent<PanelLoading>(PANEL_LOADING);
	}

	public void LoadLevel(string name)
	{
		levelName = name;
		panelLoading.gameObject.SetActive(true);
		panelLoading.LoadStart();
	}

	public string GetLevelName()
	{
		return levelName;
	}

	public void HideLoading()
	{
		panelLoading.gameObject.SetActive(false);
	}
}
