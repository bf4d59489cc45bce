/*
 * Singleton that owns the menu UI. It lazily loads panels from Resources under UI/, caches them by
 * name, and switches between them using a stack of names. ShowPanel closes the previous panel with
 * the new one as its successor, so the new panel refreshes after the old one's leave ends;
 * BackPanel pops the stack and re-shows the earlier entry. Static helpers create messages, popups
 * and effects, parenting them to this object's effects panel while it is active and to
 * GameUIManager's effects panel otherwise.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class UIManager : MonoBehaviour
{
	public static UIManager GetInstance()
	{
		return UIManager.instance;
	}

	/// <summary>
	/// Hiding this object also switches most static message helpers to parent under GameUIManager's
	/// effects panel.
	/// </summary>
	public static void ShowUI(bool isShow)
	{
		UIManager.instance.gameObject.SetActive(isShow);
	}

	public void ShowInitPanel()
	{
	}

	public void ShowTopPanel()
	{
		this.panelTop.gameObject.SetActive(true);
		UIManager.SetScreenScale();
	}

	/// <summary>
	/// Sets the singleton first so the static helpers can find it. The object survives scene loads,
	/// and the screen is kept awake.
	/// </summary>
	private void Awake()
	{
		UIManager.instance = this;
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// Panel_Top is looked up under the UI root, so uiRoot must be found first.
		this.uiRoot = GameTools.GetComponent<UIRoot>(base.gameObject, "UI Root");
		UIManager.panelEffects = GameTools.GetComponent<PanelEffects>(base.gameObject, "UI Root/Panel_Effects");
		this.panelTop = GameTools.GetComponent<PanelTop>(this.uiRoot.gameObject, "Panel_Top");
	}

	public void BackMainPanel()
	{
		this.ShowPanel("Panel_Main");
		SaleManager.ShowFirst();
	}

	/// <summary>
	/// Opens the quality upgrade panel when the current upgrade equipment allows it; otherwise
	/// opens the level upgrade panel.
	/// </summary>
	public void ShowUpgradePanel()
	{
		bool flag = EquipmentManager.IsCanUpgrade(EquipmentManager.GetUpgradeEquipment());
		if (flag)
		{
			this.ShowPanel("Panel_UpgradeQuality");
		}
		else
		{
			this.ShowPanel("Panel_UpgradeLevel");
		}
	}

	/// <summary>
	/// Loads or reuses the panel, records it as current, and shows the back button on every panel
	/// except Panel_Main.
	/// </summary>
	public void ShowPanel(string name)
	{
		PanelBasic ui = this.GetUI(name);
		this.currentPanel = ui;
		this.panelTop.ShowBackButton(name != "Panel_Main");
		// Caches typed references the first time Panel_Main, Panel_Map, Panel_Ready,
		// Panel_UpgradeLevel or Panel_ExpCards is shown. The casts require those prefabs to carry
		// the matching subclass.
		switch (name)
		{
		case "Panel_Main":
			if (this.panelMain == null)
			{
				this.panelMain = (PanelMain)ui;
			}
			break;
		default:
			if (name != "Panel_Map")
			{
				if (name != "Panel_Ready")
				{
					if (name != "Panel_UpgradeLevel")
					{
						if (name == "Panel_ExpCards")
						{
							if (this.panelExpCards == null)
							{
								this.panelExpCards = (PanelExpCards)ui;
							}
						}
					}
					else if (this.panelUpgradeLevel == null)
					{
						this.panelUpgradeLevel = (PanelUpgradeLevel)ui;
					}
				}
				else if (this.panelReady == null)
				{
					this.panelReady = (PanelReady)ui;
				}
			}
			else if (this.panelMap == null)
			{
				this.panelMap = (PanelMap)ui;
			}
			break;
		}
		// After the first panel, the old panel is closed with the new one as its successor, and
		// the new panel refreshes only when the old one's leave completes. Showing the current
		// name again closes and then reopens the same panel.
		if (this.currentPanelName != null)
		{
			this.oldPanelName = this.currentPanelName;
			this.currentPanelName = name;
			this.ClosePanel(this.oldPanelName, ui);
		}
		else
		{
			// The very first panel has nothing to close, so it refreshes directly.
			this.currentPanelName = name;
			ui.Refresh();
		}
		// Every show pushes its name, including shows made by BackPanel.
		this.mPanelStack.Add(name);
		MyADManager.Show();
	}

	public string GetOldPanel()
	{
		return this.oldPanelName;
	}

	public string GetCurrentPanel()
	{
		return this.currentPanelName;
	}

	/// <summary>
	/// Names that were never loaded are ignored, and in that case nextPanel is not refreshed.
	/// </summary>
	public void ClosePanel(string name, PanelBasic nextPanel)
	{
		if (this.mPanels.ContainsKey(name))
		{
			PanelBasic panelBasic = this.mPanels[name];
			panelBasic.Close(nextPanel);
		}
	}

	/// <summary>
	/// Removes the top two names because ShowPanel pushes the target again. Example: the stack
	/// Main, Map, Ready picks Map, shrinks to Main, then ShowPanel makes it Main, Map. With one
	/// name or none, nothing happens.
	/// </summary>
	public void BackPanel()
	{
		if (this.mPanelStack.Count > 1)
		{
			string text = this.mPanelStack[this.mPanelStack.Count - 2];
			this.mPanelStack.RemoveAt(this.mPanelStack.Count - 1);
			this.mPanelStack.RemoveAt(this.mPanelStack.Count - 1);
			this.ShowPanel(text);
		}
	}

	public void ChangeBG()
	{
		this.panelTop.ChangeBG(this.currentPanelName);
	}

	/// <summary>
	/// Calls the current panel's Back, which a panel can override to choose where to go.
	/// </summary>
	public void OnButtonBack()
	{
		this.currentPanel.Back();
	}

	/// <summary>
	/// Instantiates each name once and reuses it afterwards, so a panel keeps its state between
	/// shows.
	/// </summary>
	private PanelBasic GetUI(string name)
	{
		PanelBasic result;
		if (this.mPanels.ContainsKey(name))
		{
			result = this.mPanels[name];
		}
		else
		{
			PanelBasic panelBasic = this.LoadUI(name);
			this.mPanels[name] = panelBasic;
			result = panelBasic;
		}
		return result;
	}

	/// <summary>
	/// The prefab is parented under the UI root and must carry a PanelBasic component.
	/// </summary>
	private PanelBasic LoadUI(string name)
	{
		GameObject gameObject = this.LoadObject(name, this.uiRoot.gameObject);
		PanelBasic component = gameObject.GetComponent<PanelBasic>();
		return component;
	}

	public ItemBasic LoadItem(string name, GameObject root = null)
	{
		GameObject gameObject = this.LoadObject(name, root);
		ItemBasic component = gameObject.GetComponent<ItemBasic>();
		return component;
	}

	/// <summary>
	/// Moves the message onto the effects panel's layer after loading it.
	/// </summary>
	public static void ShowSniperRequire(bool hasSniper, int fireValue)
	{
		GameObject gameObject = UIManager.panelEffects.gameObject;
		MessageSniperRequire messageSniperRequire = (MessageSniperRequire)UIManager.LoadMessage("Message_Sniper_Require", gameObject);
		messageSniperRequire.Init(hasSniper, fireValue);
		GameTools.SetLayer(messageSniperRequire.gameObject, gameObject.layer);
	}

	public static void ShowWeaponRequire(MessageWeaponRequire.OnClose oc)
	{
		MessageWeaponRequire messageWeaponRequire = (MessageWeaponRequire)UIManager.LoadMessage("Message_WeaponRequire", UIManager.panelEffects.gameObject);
		messageWeaponRequire.Init(oc);
	}

	public static void ShowAsk(string largeText, string smallText, string accept, string cancel, MessageAsk.OnAccept oa, MessageAsk.OnCancel oc)
	{
		// Falls back to GameUIManager's effects panel as parent when this object is inactive.
		GameObject gameObject = (!UIManager.instance.gameObject.activeSelf) ? GameUIManager.panelEffects : UIManager.panelEffects.gameObject;
		MessageAsk messageAsk = (MessageAsk)UIManager.LoadMessage("Message_Ask", gameObject);
		messageAsk.Init(largeText, smallText, accept, cancel, oa, oc);
		GameTools.SetLayer(messageAsk.gameObject, gameObject.layer);
	}

	public static MessageBasic LoadMessage(string name, GameObject parent)
	{
		GameObject gameObject = UIManager.instance.LoadObject(name, parent);
		MessageBasic component = gameObject.GetComponent<MessageBasic>();
		return component;
	}

	public static void ShowLevelGift()
	{
		UIManager.LoadMessage("Message_LevelGift", GameUIManager.panelEffects);
	}

	public static void ShowLevelGiftGetAll()
	{
		UIManager.LoadMessage("Message_LevelGiftGetAll", GameUIManager.panelEffects);
	}

	/// <summary>
	/// Loads the object without a parent, then attaches it to the menu root or, when isInGame is
	/// true, to GameUIManager's root.
	/// </summary>
	public static PanelBasic LoadSale(string name, bool isInGame = false)
	{
		GameObject gameObject = UIManager.instance.LoadObject(name, null);
		PanelBasic component = gameObject.GetComponent<PanelBasic>();
		GameTools.SetParent(gameObject, (!isInGame) ? UIManager.instance.uiRoot.gameObject : GameUIManager.GetUIRoot().gameObject);
		return component;
	}

	/// <summary>
	/// The prefab path is "UI/" plus name; a null root leaves the instance unparented.
	/// </summary>
	public GameObject LoadObject(string name, GameObject root = null)
	{
		GameObject gameObject = UnityEngine.Object.Instantiate(Resources.Load("UI/" + name)) as GameObject;
		if (root != null)
		{
			GameTools.SetParent(gameObject, root);
		}
		return gameObject;
	}

	/// <summary>
	/// Refreshes a popup directly, without closing the current panel or changing the stack, the
	/// current name or the back button.
	/// </summary>
	public PanelBasic ShowPopup(string name)
	{
		PanelBasic ui = this.GetUI(name);
		ui.Refresh();
		return ui;
	}

	/// <summary>
	/// Pauses the game before the shop is created.
	/// </summary>
	public static void ShowCurrencyShop()
	{
		GameTools.GamePause(true);
		GameObject root = (!UIManager.instance.gameObject.activeSelf) ? GameUIManager.panelEffects : UIManager.panelEffects.gameObject;
		GameObject gameObject = GameTools.Create("UI/Popup_CurrencyShop", root);
		GameTools.SetLayer(gameObject, root.layer);
	}

	public static void ShowMessageHint()
	{
		// Restores time before the hint is shown.
		GameTools.RecoverTime();
		GameObject parent = (!UIManager.instance.gameObject.activeSelf) ? GameUIManager.panelEffects : UIManager.panelEffects.gameObject;
		MessageHint messageHint = (MessageHint)UIManager.LoadMessage("Message_Hint", parent);
		messageHint.Init(SystemManager.GetHints());
	}

	public static void ShowMessageRevial(MessageRevival.OnAccept oa, MessageRevival.OnCancel oc)
	{
		MessageRevival messageRevival = (MessageRevival)UIManager.LoadMessage("Message_Revival", GameUIManager.panelEffects);
		messageRevival.Init(oa, oc);
	}

	public static void ShowMessageAbout()
	{
		MessageAbout messageAbout = (MessageAbout)UIManager.LoadMessage("Message_About", UIManager.panelEffects.gameObject);
		messageAbout.Init();
	}

	public static void ShowMessageHelp()
	{
		MessageHelp messageHelp = (MessageHelp)UIManager.LoadMessage("Message_Help", UIManager.panelEffects.gameObject);
		messageHelp.Init();
	}

	public static ItemTalk ShowTalk(string text, ItemTalk.OnFinish of)
	{
		// Prefers the in-game effects panel when it exists and is active; otherwise uses this
		// object's effects panel.
		GameObject parent = (!(GameUIManager.panelEffects != null) || !GameUIManager.panelEffects.activeSelf) ? UIManager.panelEffects.gameObject : GameUIManager.panelEffects;
		ItemTalk itemTalk = (ItemTalk)UIManager.instance.LoadItem("Item_Talk", parent);
		itemTalk.Init(text, of);
		return itemTalk;
	}

	public static void ShowEffect(EffectType type, GameObject parent, bool isInParent = true)
	{
		UIManager.panelEffects.CreateEffect(type, parent, isInParent);
	}

	public void SetMapIconArrowParent(GameObject parent)
	{
		this.panelMap.SetMapIconArrowParent(parent);
	}

	public static void ShowDamage(float damage, bool isCritical)
	{
		// Damage numbers are not shown on Sniper maps.
		if (GameConst.mapType != MapType.Sniper)
		{
			ItemDamage itemDamage = (ItemDamage)UIManager.instance.LoadItem("Item_Damage", GameUIManager.panelEffects);
			itemDamage.Init(damage, isCritical);
		}
	}

	/// <summary>
	/// Returns the width in UI units for a root whose height is maximumHeight, computed in integer
	/// math before the float cast. Example: 1920 by 1080 pixels with maximumHeight 720 gives
	/// 1920*720/1080 = 1280.
	/// </summary>
	public static float GetScreenWidth()
	{
		return (float)(Screen.width * UIManager.instance.uiRoot.maximumHeight / Screen.height);
	}

	public static float GetScreenHeight()
	{
		return (float)UIManager.instance.uiRoot.maximumHeight;
	}

	/// <summary>
	/// Pixels per UI unit. Example: 1080 pixels over a maximumHeight of 720 gives 1.5.
	/// </summary>
	public static float GetScreenScale()
	{
		float result = (float)Screen.height / (float)UIManager.instance.uiRoot.maximumHeight;
		return result;
	}

	/// <summary>
	/// Shifts a centre-origin point by half the screen, using integer halves; a width of 1921 adds
	/// 960.
	/// </summary>
	public static Vector3 NGUIScreen2UnityScreen(Vector3 point)
	{
		return new Vector3(point.x + (float)(Screen.width / 2), point.y + (float)(Screen.height / 2), 0f);
	}

	/// <summary>
	/// Indexes 0 to 4 select lock close, lock open, enter, mission complete and get item; any other
	/// index leaves clip null. Plays through this object's audio while it is active and through
	/// GameUIManager otherwise.
	/// </summary>
	public static void PlaySound(int index)
	{
		AudioClip clip = null;
		switch (index)
		{
		case 0:
			clip = UIManager.instance.SoundLockClose;
			break;
		case 1:
			clip = UIManager.instance.SoundLockOpen;
			break;
		case 2:
			clip = UIManager.instance.SoundEnter;
			break;
		case 3:
			clip = UIManager.instance.SoundMissionComplete;
			break;
		case 4:
			clip = UIManager.instance.SoundGetItem;
			break;
		}
		if (UIManager.instance.gameObject.activeSelf)
		{
			UIManager.instance.audio.PlayOneShot(clip);
		}
		else
		{
			GameUIManager.PlaySound(clip);
		}
	}

	public static void ShowBox(bool isShow)
	{
		UIManager.instance.panelTop.ShowBox(isShow);
	}

	/// <summary>
	/// At most one Paying object exists at a time; hiding destroys it.
	/// </summary>
	public static void ShowPaying(bool isShow)
	{
		if (isShow)
		{
			if (UIManager.instance.paying == null)
			{
				GameObject parent = (!UIManager.instance.gameObject.activeSelf) ? GameUIManager.panelEffects : UIManager.panelEffects.gameObject;
				GameObject gameObject = GameTools.Create("UI/Paying", parent);
				GameTools.SetLayer(gameObject, parent.layer);
				UIManager.instance.paying = gameObject;
			}
		}
		else if (UIManager.instance.paying != null)
		{
			UnityEngine.Object.Destroy(UIManager.instance.paying);
		}
	}

	public static void ShowPayResult(bool isSucceeded)
	{
		GameObject parent = (!UIManager.instance.gameObject.activeSelf) ? GameUIManager.panelEffects : UIManager.panelEffects.gameObject;
		MessageFly messageFly = (MessageFly)UIManager.LoadMessage("Message_PayResult", parent);
		GameTools.SetLayer(messageFly.gameObject, parent.layer);
		// The text depends only on isSucceeded.
		messageFly.Init((!isSucceeded) ? "Payment failure!" : "Payment success!");
	}

	public static void ShowMessageBossWarning()
	{
		MessageBossWarning messageBossWarning = (MessageBossWarning)UIManager.LoadMessage("Message_Boss_Warning", GameUIManager.panelEffects);
		messageBossWarning.Init();
	}

	public static void ShowMessageFly(string text)
	{
		MessageFly messageFly = (MessageFly)UIManager.LoadMessage("Message_Fly", UIManager.panelEffects.gameObject);
		messageFly.Init(text);
	}

	public static void ShowMessageText(string text)
	{
		MessageText messageText = (MessageText)UIManager.LoadMessage("Message_Text", GameUIManager.panelEffects.gameObject);
		messageText.Init(text);
	}

	public static void ShowMessageUnlock(Equipment equipment)
	{
		MessageUnlock messageUnlock = (MessageUnlock)UIManager.LoadMessage("Message_Unlock", UIManager.panelEffects.gameObject);
		messageUnlock.Init(equipment);
	}

	public static void ShowMessageMapOpen(Map map)
	{
		MessageMapOpen messageMapOpen = (MessageMapOpen)UIManager.LoadMessage("Message_MapOpen", UIManager.panelEffects.gameObject);
		messageMapOpen.Init(map);
	}

	public static void ShowMessageMapOpen(string text)
	{
		MessageMapOpen messageMapOpen = (MessageMapOpen)UIManager.LoadMessage("Message_MapOpen", UIManager.panelEffects.gameObject);
		messageMapOpen.Init(text);
	}

	public static void ShowMessageBuyPower()
	{
		MessageBuyPower messageBuyPower = (MessageBuyPower)UIManager.LoadMessage("Message_BuyPower", UIManager.panelEffects.gameObject);
		messageBuyPower.Init();
	}

	public static void GoModeGeneral()
	{
		UIManager.GetInstance().ShowPanel("Panel_Map");
	}

	/// <summary>
	/// Endless and PK set the map type first, then require a player name, opening Popup_Register
	/// when it is null. If the mode is locked, only a flying message is shown.
	/// </summary>
	public static void GoModeEndless()
	{
		if (SystemManager.IsEndlessModeUnlock())
		{
			GameConst.mapType = MapType.Endless;
			if (SystemManager.GetPlayerData().name == null)
			{
				UIManager.GetInstance().ShowPopup("Popup_Register");
			}
			else
			{
				UIManager.GetInstance().ShowPanel("Panel_Rank");
			}
		}
		else
		{
			UIManager.ShowMessageFly("Survival mode is lock");
		}
	}

	public static void GoModePK()
	{
		if (SystemManager.IsPKModeUnlock())
		{
			GameConst.mapType = MapType.PK;
			if (SystemManager.GetPlayerData().name == null)
			{
				UIManager.GetInstance().ShowPopup("Popup_Register");
			}
			else
			{
				UIManager.GetInstance().ShowPanel("Panel_PK_Mode");
			}
		}
		else
		{
			UIManager.ShowMessageFly("PVP mode is lock");
		}
	}

	/// <summary>
	/// Tank mode has no lock check and goes straight to Panel_Ready.
	/// </summary>
	public static void GoModeOther()
	{
		GameConst.mapType = MapType.Tank;
		UIManager.GetInstance().ShowPanel("Panel_Ready");
	}

	/// <summary>
	/// These getters read the typed references cached by ShowPanel, so each needs its panel to have
	/// been shown at least once.
	/// </summary>
	public static UISprite GetModeGeneral()
	{
		return UIManager.instance.panelMain.GetModeGeneral();
	}

	public static UISprite GetMapIcon0()
	{
		return UIManager.instance.panelMap.GetSpriteIcon0();
	}

	public static UISprite GetMapIcon1()
	{
		return UIManager.instance.panelMap.GetSpriteIcon1();
	}

	public static UISprite GetReadyPlayButton()
	{
		return UIManager.instance.panelReady.GetPlayButton();
	}

	public static UISprite GetMapPlayButton()
	{
		return UIManager.instance.panelMap.GetPlayButton();
	}

	public static UISprite GetMenuUpgradeLevel()
	{
		return UIManager.instance.panelMain.GetSpriteUpgradeLevel();
	}

	public static UISprite GetUpgradeItem()
	{
		return UIManager.instance.panelUpgradeLevel.GetUpgradeItem();
	}

	public static UISprite GetExpCard()
	{
		return UIManager.instance.panelExpCards.GetExpCard();
	}

	public static UISprite GetButtonAccept()
	{
		return UIManager.instance.panelExpCards.GetButtonAccept();
	}

	public static UISprite GetButtonUpgradeLevel()
	{
		return UIManager.instance.panelUpgradeLevel.GetButtonUpgrade();
	}

	public static UISprite GetButtonBack()
	{
		return UIManager.instance.panelTop.GetButtonBack();
	}

	/// <summary>
	/// Turns on the key binding on the back button's object.
	/// </summary>
	public static void EnableButtonBackBinding()
	{
		UIManager.instance.panelTop.GetButtonBack().GetComponent<UIKeyBinding>().enabled = true;
	}

	public static void DisableButtonBackBinding()
	{
		UIManager.instance.panelTop.GetButtonBack().GetComponent<UIKeyBinding>().enabled = false;
	}

	public static void SetScreenFull()
	{
	}

	public static void SetScreenScale()
	{
	}

	/// <summary>
	/// Name last passed to ShowPanel; null until the first show.
	/// </summary>
	private string currentPanelName;

	/// <summary>
	/// Navigation history of names, newest last; it may contain repeats.
	/// </summary>
	private List<string> mPanelStack = new List<string>();

	/// <summary>
	/// Loaded panels by name, filled by GetUI.
	/// </summary>
	private Dictionary<string, PanelBasic> mPanels = new Dictionary<string, PanelBasic>();

	private PanelBasic currentPanel;

	private UIRoot uiRoot;

	public static PanelEffects panelEffects;

	private PanelMain panelMain;

	private PanelMap panelMap;

	private PanelReady panelReady;

	private PanelTop panelTop;

	private PanelUpgradeLevel panelUpgradeLevel;

	private PanelExpCards panelExpCards;

	private static UIManager instance;

	private string oldPanelName;

	public AudioClip SoundLockClose;

	public AudioClip SoundLockOpen;

	public AudioClip SoundEnter;

	public AudioClip SoundGetItem;

	public AudioClip SoundMissionComplete;

	/// <summary>
	/// Object created by ShowPaying(true) and destroyed by ShowPaying(false).
	/// </summary>
	private GameObject paying;
}
