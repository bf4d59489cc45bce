using UnityEngine;

/// <summary>
/// In-level UI hub, created from the prefab "UI/GameUIManager" by SceneManager: its own UI root with the
/// HUD (PanelGame), the effects layer that in-game pop-ups hang on, the result panel and an
/// input-blocking box. The menu UIManager is hidden while it lives.
/// </summary>
public class GameUIManager : MonoBehaviour
{
	private const string UI_ROOT = "UI Root";
	private const string PANEL_GAME = "Panel_Game";
	private const string PANEL_EFFECTS = "Panel_Effects";
	private const string PANEL_GAME_FINISH = "Panel_GameFinish";
	private const string BOX = "Box";

	public static GameObject panelEffects;
	public static GameObject panelGameParent;

	public AudioClip SoundSniper;
	public AudioClip[] SoundBulletFly;

	private static GameUIManager instance;

	private UIRoot uiRoot;
	private PanelGame panelGame;
	private PanelGameFinish panelGameFinish;
	private GameObject box;
	private bool isFinished;

	private void Awake()
	{
		instance = this;
		uiRoot = GameTools.GetComponent<UIRoot>(gameObject, UI_ROOT);
		panelGameParent = GameTools.GetGameObject(uiRoot.gameObject, PANEL_GAME);
		panelEffects = GameTools.GetGameObject(uiRoot.gameObject, PANEL_EFFECTS);
		panelGame = panelGameParent.GetComponent<PanelGame>();
		panelGameFinish = GameTools.GetComponent<PanelGameFinish>(uiRoot.gameObject, PANEL_GAME_FINISH);
		box = GameTools.GetGameObject(uiRoot.gameObject, BOX);
		box.SetActive(false);
		JoinPlayer();
	}

	public static GameUIManager GetInstance()
	{
		return instance;
	}

	public static PanelGame GetPanelGame()
	{
		return instance.panelGame;
	}

	public static UIRoot GetUIRoot()
	{
		return instance.uiRoot;
	}

	/// <summary>
	/// Joins the HUD to the current player; called again when PK rebuilds the player after a death.
	/// </summary>
	public static void InItPanel()
	{
		instance.JoinPlayer();
		instance.UseTouch(true);
		instance.panelGame.ShowFrontSightCircle(true);
	}

	private void JoinPlayer()
	{
		PlayerManager player = PlayerManager.GetInstance();
		if (player != null)
		{
			player.onUpdateHP = panelGame.UpdateHP;
		}
	}

	/// <summary>
	/// Ends the level once: the HUD is locked and the result panel opens with the win or lose page.
	/// </summary>
	public void GameFinish(bool isWin)
	{
		if (isFinished)
		{
			return;
		}
		isFinished = true;
		UseTouch(false);
		panelGameParent.SetActive(false);
		panelGameFinish.gameObject.SetActive(true);
		panelGameFinish.Init(isWin);
	}

	public void UpdateTime(int time)
	{
		StatisticsManager.SetUseTime(time);
		panelGame.UpdateTime(time);
	}

	public void UpdateBulletCount(string text)
	{
		panelGame.UpdateBulletCount(text);
	}

	public void UseTouch(bool isTouch)
	{
		panelGame.UseTouch(isTouch);
	}

	/// <summary>
	/// At an end of the cover line only the arrow toward the other end stays.
	/// </summary>
	public void HideArrow(bool isLeft)
	{
		panelGame.ShowArrows(!isLeft, isLeft);
	}

	public void ShowArrow()
	{
		panelGame.ShowArrows(true, true);
	}

	public void GuideHideArrow()
	{
		panelGame.ShowArrows(false, false);
	}

	public static void ShowBox(bool isShow)
	{
		instance.box.SetActive(isShow);
	}

	public static void ShowMessageHint()
	{
		UIManager.ShowMessageHint();
	}

	public static void FrontSightAnimation(int status)
	{
		instance.panelGame.FrontSightAnimation(status);
	}

	public static void PlaySound(AudioClip clip)
	{
		if (clip != null)
		{
			instance.audio.PlayOneShot(clip);
		}
	}

	public static void StopSound()
	{
		instance.audio.Stop();
	}

	public static void PlaySniperSound()
	{
		PlaySound(instance.SoundSniper);
	}

	public static void PlayBulletFlySound(int index)
	{
		if (instance.SoundBulletFly != null && index < instance.SoundBulletFly.Length)
		{
			PlaySound(instance.SoundBulletFly[index]);
		}
	}
}
