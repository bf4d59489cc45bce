/*
 * Runs the top bar with its coin, gem and power counters, a back button, and menu buttons whose
 * visibility depends on the current panel. Awake caches the widgets and wires the buttons. Start
 * subscribes Show and ShowPower to player data updates, and ShowPower also to timer ticks, then
 * draws both once. It then opens Panel_Main, loads the Main scene, and either shows the gift popup
 * or continues the guide. Other code steers the bar through ShowBackButton, ChangeBG and ShowBox,
 * and the flag set by ShowBackButton decides whether the back button does anything.
 */
using UnityEngine;

public class PanelTop : MonoBehaviour {

    private const string COIN = "Coin/Label_Number";
    private const string GEM = "Gem/Label_Number";
    private const string POWER = "Power/Label_Number";

    private const string BUTTON_BACK = "Button_Back";
    private const string BUTTON_SET = "Button_Set";
    private const string BUTTON_SIGN = "Button_Sign";
    private const string BUTTON_SIGN_NOTIFY = "Button_Sign/NotifyIcon";
    private const string BUTTON_ABOUT = "Button_About";
    private const string BUTTON_HELP = "Button_Help";
    private const string BUTTON_MOREGAMES = "Button_MoreGames";

    const string BG = "Panel_BG/Sprite_BG";
    private const string BOX = "Sprite_Box";
    const string TOP = "Sprite_Top";

    const string LABEL_BACK = "Button_Back/Label_Text";

    const string SPRITE_POWER = "Power/Count_FG/Power";

    const string MESSAGE_BUY_POWER = "Power/Message_BuyPower";

    const string PAYING = "Paying";

    private UILabel labelCoin;
    private UILabel labelGem;
    private UILabel labelPower;
    private UILabel labelBack;

    private UISprite spriteBack;
    private UISprite spriteBG;
    private UISprite spriteBox;
    private UISprite[] spritesPower;

    private UIButton buttonCurrency;
    private MessageBuyPower power;
    private GameObject buttonSet;
    private GameObject buttonSign;
    private GameObject buttonSignNotify;
    private GameObject buttonAbout;
    private GameObject buttonHelp;
    private GameObject buttonMoreGames;
    private GameObject effectSystem;

    private bool isBack;
    private bool hasMoreGames;

    private void Awake()
    {
        labelCoin = gameObject.GetComponent<UILabel>(COIN);
        labelGem = gameObject.GetComponent<UILabel>(GEM);
        labelPower = gameObject.GetComponent<UILabel>(POWER);
        labelBack = gameObject.GetComponent<UILabel>(LABEL_BACK);

        spriteBack = gameObject.GetComponent<UISprite>(BUTTON_BACK);
        spriteBG = gameObject.GetComponent<UISprite>(BG);
        spriteBox = gameObject.GetComponent<UISprite>(BOX);
        // Ten power pips named Power0 to Power9 under Count_FG; for example, i = 3 looks up
        // Power/Count_FG/Power3.
        spritesPower = new UISprite[10];
        for (int i = 0; i < spritesPower.Length; i++) {
            spritesPower[i] = gameObject.GetComponent<UISprite>(SPRITE_POWER + i);
        }
        effectSystem = gameObject.GetGameObject("Particle System");

        buttonSet = gameObject.GetGameObject(BUTTON_SET);
        buttonSign = gameObject.GetGameObject(BUTTON_SIGN);
        buttonSignNotify = gameObject.GetGameObject(BUTTON_SIGN_NOTIFY);
        buttonAbout = gameObject.GetGameObject(BUTTON_ABOUT);
        buttonHelp = gameObject.GetGameObject(BUTTON_HELP);
        buttonMoreGames = gameObject.GetGameObject(BUTTON_MOREGAMES);
        power = gameObject.GetComponent<MessageBuyPower>(MESSAGE_BUY_POWER);
        gameObject.SetButton(BUTTON_BACK, OnButtonBack);
        gameObject.SetButton(BUTTON_SET, OnButtonSet);
        gameObject.SetButton(BUTTON_SIGN, OnButtonSign);
        gameObject.SetButton(BUTTON_ABOUT, OnButtonAbout);
        gameObject.SetButton(BUTTON_HELP, OnButtonHelp);
        gameObject.SetButton(BUTTON_MOREGAMES, OnButtonMoreGames);
        gameObject.SetButton("Coin/Button_Plus", OnButtonCurrency);
        gameObject.SetButton("Gem/Button_Plus", OnButtonCurrency);
        gameObject.SetButton("Power/Button_Plus", OnButtonBuyPower);
        hasMoreGames = false;
    }

    // Use this for initialization
    private void Start() {
        // The handlers are added here and never removed in this class.
        SystemManager.GetInstance().onUpdatePlayerData += Show;
        // ShowPower is attached to both sources, so the pips refresh on data changes and on every
        // timer tick.
        SystemManager.GetInstance().onUpdatePlayerData += ShowPower;
        TimerManager.GetInstance().onUpdateTimer += ShowPower;
        Show();
        ShowPower();
        UIManager.GetInstance().ShowPanel("Panel_Main");
        SystemManager.LoadScene("Main", true);
        // A new day opens the gift popup; guide step 0 is continued only otherwise.
        if (DataManager.GetInstance().gameData.timeLine.isNewDay)
        {
            UIManager.GetInstance().ShowPopup("Popup_Gift");
        }
        else if (GuideManager.IsInStep(0))
        {
            GuideManager.StepContinue(0f);
        }
    }

    private void Show() {
        labelCoin.text = SystemManager.GetCoinCount().ToString();
        labelGem.text = SystemManager.GetGemCount().ToString();
        // The sign badge shows only on a new day while GameConst.hasGotGift is false.
        buttonSignNotify.SetActive(DataManager.GetInstance().gameData.timeLine.isNewDay && !GameConst.hasGotGift);
    }

    private void ShowPower() {
        // The label reads power over 10, matching the ten pips. Pip i is shown while power > i, so
        // a power of 3 shows pips 0 to 2 and reads 3/10.
        labelPower.text = SystemManager.GetPlayerData().power + "/" + 10;
        for (int i = 0; i < spritesPower.Length; i++) {
            spritesPower[i].gameObject.SetActive(SystemManager.GetPlayerData().power > i);
        }
        // The buy-power message is re-initialized on every refresh, including each timer tick.
        power.Init();
    }

    /// <summary>
    /// isBack gates OnButtonBack: when it is false, the label reads QUIT and a press does nothing
    /// in this class.
    /// </summary>
    public void ShowBackButton(bool isBack) {
        this.isBack = isBack;
        labelBack.text = isBack ? "BACK" : "QUIT";
    }

    /// <summary>
    /// Example: Panel_Shop gets Bg_General, turns the particle effect off, and hides Set and Sign.
    /// Only Panel_Map turns the effect on, and only Panel_Main shows Set and Sign.
    /// </summary>
    public void ChangeBG(string panelName) {
        string bgName = string.Empty;
        switch (panelName) {
            case "Panel_Main":
                bgName = "Bg_Main";
                break;
            case "Panel_Equipment":
                bgName = "Bg_Equipment";
                break;
            default:
                bgName = "Bg_General";
                break;
        }
        if (spriteBG != null)
        {
            spriteBG.spriteName = bgName;
        }
        if (panelName == "Panel_Map")
        {
            effectSystem.SetActive(true);
        }
        else
        {
            effectSystem.SetActive(false);
        }
        if (panelName == "Panel_Main")
        {
            buttonSet.SetActive(true);
            buttonSign.SetActive(true);
        }
        else
        {
            buttonSet.SetActive(false);
            buttonSign.SetActive(false);
        }
    }

    public void ShowBox(bool isShow) {
        spriteBox.gameObject.SetActive(isShow);
    }

    private void OnButtonBack() {
        if (!isBack) return;
        UIManager.GetInstance().OnButtonBack();
        // After going back, guide steps 38 and 29 are marked done.
        if (GuideManager.IsInStep(38) || GuideManager.IsInStep(29))
        {
            GuideManager.StepDone(0f);
        }
    }

    private void OnButtonSet()
    {
        UmengManager.ButtonEvent(ButtonEventType.Main_Set);
        UIManager.GetInstance().ShowPanel("Panel_Set");
    }

    private void OnButtonSign() {
        UmengManager.ButtonEvent(ButtonEventType.Main_Gift);
        UIManager.GetInstance().ShowPopup("Popup_Gift");
    }

    private void OnButtonAbout() {
        UIManager.ShowMessageAbout();
    }

    private void OnButtonHelp() {
        UIManager.ShowMessageHelp();
    }

    private void OnButtonMoreGames() {
    }

    private void OnButtonCurrency() {
        UmengManager.ButtonEvent(ButtonEventType.Main_Gem);
        UIManager.ShowCurrencyShop();
    }

    private void OnButtonBuyPower() {
        UIManager.ShowMessageBuyPower();
    }

    /// <summary>
    /// Returns the sprite on the Button_Back object cached in Awake.
    /// </summary>
    public UISprite GetButtonBack() {
        return spriteBack;
    }
}
