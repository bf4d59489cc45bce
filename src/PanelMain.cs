/*
 * Builds and drives the main menu panel. DoInit finds child widgets by hierarchy path, wires each
 * button to a handler, sizes the four bottom menu buttons to the screen width, and subscribes
 * refresh methods to mission and player-data events. DoShow re-runs every refresh, including the
 * mode locks, which no event updates. Most handlers log an analytics event and then open a mode,
 * panel or sale offer, and some also complete tutorial guide steps. The review button sets a
 * player-data flag and grants its reward one second later through Invoke.
 */
using UnityEngine;

public class PanelMain : PanelBasic
{
    /// <summary>
    /// Paths are relative to this panel's transform and are resolved once in DoInit, so renaming a
    /// node in the hierarchy means updating the matching path here.
    /// </summary>
    private const string SPRITE_MODE_GENERAL = "Item_Mode_General";
    private const string BUTTON_MODE_GENERAL = "Buttons_Mode/Button_Mode_General";
    private const string BUTTON_MODE_ENDLESS = "Buttons_Mode/Button_Mode_Endless";
    private const string BUTTON_MODE_PK = "Buttons_Mode/Button_Mode_PK";

    private const string BUTTON_EQUIPMENT = "Buttons_Menu/Button_Equipment";
    private const string BUTTON_SHOP = "Buttons_Menu/Button_Shop";
    private const string BUTTON_UPGRADE = "Buttons_Menu/Button_Upgrade";
    private const string BUTTON_MISSION = "Buttons_Menu/Button_Mission";

    private const string BUTTON_SALE_WEAPON = "Buttons_Gift/Buttons_Gift/Button_Weapon";
    private const string BUTTON_SALE_CURRENCY = "Buttons_Gift/Buttons_Gift/Button_Currency";
    private const string BUTTON_SALE_PROP = "Buttons_Gift/Buttons_Gift/Button_Prop";
    private const string BUTTON_SALE_EXP = "Buttons_Gift/Buttons_Gift/Button_Exp";
    private const string BUTTON_GIFTS = "Buttons_Gift/Buttons_Gift/Button_All";
    private const string BUTTON_VIDEO = "Buttons_Plugins/Button_Video";
    private const string BUTTON_REVIEW = "Buttons_Plugins/Button_Review";

    private UISprite spriteBG;

    private UISprite spriteModeGeneral;
    /// <summary>
    /// Read from the upgrade button's own path, so it is the sprite on the same node as
    /// buttonUpgrade.
    /// </summary>
    private UISprite spriteUpgradeLevel;

    private UIButton buttonMission;
    private UIButton buttonUpgrade;
    private UIButton buttonEquipment;
    private UIButton buttonShop;
    private UIButton buttonReview;

    private UISprite warnMission;
    private UISprite warnUpgrade;

    private GameObject buttonSaleWeapon;
    /// <summary>
    /// Lock overlays stay active while the matching mode is still locked.
    /// </summary>
    private GameObject buttonLockEndless;
    private GameObject buttonLockPK;


    public override void DoInit()
    {
        // FindChild returns null for a missing path, so reading .gameObject then throws and DoInit
        // stops before any button is wired.
        buttonLockEndless = transform.FindChild("Buttons_Mode/Button_Mode_Endless/Button_Lock").gameObject;
        buttonLockPK = transform.FindChild("Buttons_Mode/Button_Mode_PK/Button_Lock").gameObject;
        buttonSaleWeapon = GameTools.GetGameObject(gameObject, BUTTON_SALE_WEAPON);
       
        buttonMission = GameTools.GetComponent<UIButton>(gameObject, BUTTON_MISSION);
        buttonUpgrade = GameTools.GetComponent<UIButton>(gameObject, BUTTON_UPGRADE);
        buttonEquipment = GameTools.GetComponent<UIButton>(gameObject, BUTTON_EQUIPMENT);
        buttonShop = GameTools.GetComponent<UIButton>(gameObject, BUTTON_SHOP);
        buttonReview = GameTools.GetComponent<UIButton>(gameObject, BUTTON_REVIEW);

        spriteModeGeneral = GameTools.GetComponent<UISprite>(gameObject, SPRITE_MODE_GENERAL);
        spriteUpgradeLevel = GameTools.GetComponent<UISprite>(gameObject, BUTTON_UPGRADE);

        GameTools.SetButton(gameObject, BUTTON_MODE_GENERAL, OnButtonModeGeneral); 
        GameTools.SetButton(gameObject, BUTTON_MODE_ENDLESS, OnButtonModeEndless);
        GameTools.SetButton(gameObject, BUTTON_MODE_PK, OnButtonModePK);
        
        GameTools.SetButton(gameObject, BUTTON_EQUIPMENT, OnButtonEquipment);
        GameTools.SetButton(gameObject, BUTTON_SHOP, OnButtonShop);
        GameTools.SetButton(gameObject, BUTTON_UPGRADE, OnButtonUpgrade);
        GameTools.SetButton(gameObject, BUTTON_MISSION, OnButtonMission);

        GameTools.SetButton(gameObject, BUTTON_SALE_WEAPON, OnButtonSaleWeapon);
        GameTools.SetButton(gameObject, BUTTON_SALE_CURRENCY, OnButtonSaleCurrency);
        GameTools.SetButton(gameObject, BUTTON_SALE_PROP, OnButtonSaleProp);
        GameTools.SetButton(gameObject, BUTTON_SALE_EXP, OnButtonSaleExp);


        GameTools.SetButton(gameObject, BUTTON_VIDEO, OnButtonVideo);
        GameTools.SetButton(gameObject, BUTTON_REVIEW, OnButtonReview);

        warnMission = GameTools.GetComponent<UISprite>(gameObject, "Buttons_Menu/Button_Mission/Warn_Mission");
        warnUpgrade = GameTools.GetComponent<UISprite>(gameObject, "Buttons_Menu/Button_Upgrade/Warn_Upgrade");

        // Must run after the four menu buttons are assigned above, because it reads their
        // components directly.
        UpdateMenuButtonPosition();

        // These handlers run whenever the events fire, separately from DoShow, so badges and sale
        // or review buttons can change while the panel is open.
        MissionManager.onUpdateMission += UpdateWarn;
        SystemManager.GetInstance().onUpdatePlayerData += UpdateSaleView;
        SystemManager.GetInstance().onUpdatePlayerData += UpdateReview;
    }

    public override void DoShow()
    {
        // The mode locks refresh only here, because no event subscription covers them.
        UpdateReview();
        UpdateWarn();
        UpdateSaleView();
        UpdateLockView();
        // Guide step 30 is continued with no delay as soon as this panel appears.
        if (GuideManager.IsInStep(30))
        {
            GuideManager.StepContinue(0f);
        }
    }

    void UpdateReview()
    {
        // The button stays visible until isHideReview is set, which OnButtonReview does on the
        // first press.
        buttonReview.gameObject.SetActive(!SystemManager.GetPlayerData().isHideReview);
    }

    void UpdateMenuButtonPosition()
    {
        // The screen is split into four equal columns plus one unit. With a screen width that
        // converts to 720, width is 720 / 4 + 1 = 181 and offset is 90 by integer division. That
        // gives x positions of -272, -91, 91 and 272, and the four widths together (724) cover at
        // least the full screen.
        int width = (int)(GameTools.Float2Int(UIManager.GetScreenWidth()) / 4 + 1);
        int offset = width / 2;
        buttonMission.GetComponent<UISprite>().SetDimensions(width, 62);
        buttonUpgrade.GetComponent<UISprite>().SetDimensions(width, 62);
        buttonEquipment.GetComponent<UISprite>().SetDimensions(width, 62);
        buttonShop.GetComponent<UISprite>().SetDimensions(width, 62);

        // The pressed-state child sprite is resized too, so the highlight matches the stretched
        // button.
        GameTools.GetComponent<UISprite>(buttonMission.gameObject, "Sprite_Pressed").SetDimensions(width, 62);
        GameTools.GetComponent<UISprite>(buttonUpgrade.gameObject, "Sprite_Pressed").SetDimensions(width, 62);
        GameTools.GetComponent<UISprite>(buttonEquipment.gameObject, "Sprite_Pressed").SetDimensions(width, 62);
        GameTools.GetComponent<UISprite>(buttonShop.gameObject, "Sprite_Pressed").SetDimensions(width, 62);
        
        // All four buttons share y = -290. Mission and upgrade sit left of centre, and equipment
        // and shop sit mirrored to the right.
        buttonMission.transform.localPosition = new Vector3(-width * 2 + offset, -530 + 240, 0);
        buttonUpgrade.transform.localPosition = new Vector3(-width + offset, -530 + 240, 0);
        buttonEquipment.transform.localPosition = new Vector3(width - offset, -530 + 240, 0);
        buttonShop.transform.localPosition = new Vector3(width * 2 - offset, -530 + 240, 0);
    }

    void UpdateLockView()
    {
        buttonLockEndless.SetActive(!SystemManager.IsEndlessModeUnlock());
        buttonLockPK.SetActive(!SystemManager.IsPKModeUnlock());
    }

    void UpdateWarn()
    {
        // Each badge is shown only while its manager reports something to claim or use.
        warnMission.gameObject.SetActive(MissionManager.IsHaveMissionFinished());
        warnUpgrade.gameObject.SetActive(PropManager.IsHaveExpcards());
    }

    void UpdateSaleView()
    {
        // An empty sale list hides the weapon sale button.
        bool isShow = SystemManager.GetPlayerData().saleGeneralWeapons.Count > 0;
        buttonSaleWeapon.SetActive(isShow);
    }

    void OnButtonModeGeneral()
    {
        UmengManager.ButtonEvent(ButtonEventType.Main_General);

        UIManager.GoModeGeneral();

        // The extra guide analytics event is sent only when the click happens during step 2.
        if (GuideManager.IsInStep(2))
        {
            UmengManager.GuideEvent(GuideEventType.First_Mode_General);
        }

        // Clicking here completes guide step 2 or step 39, whichever is current.
        if (GuideManager.IsInStep(2) 
            || GuideManager.IsInStep(39))
        {
            GuideManager.StepDone(0f);
        }
    }

    void OnButtonModeEndless()
    {
        UmengManager.ButtonEvent(ButtonEventType.Main_Endless);
        UIManager.GoModeEndless();
    }

    void OnButtonModePK()
    {
        UmengManager.ButtonEvent(ButtonEventType.Main_PVP);
        UIManager.GoModePK();
    }

    void OnButtonEquipment()
    {
        // The touch effect plays on the button itself before the panel opens.
        UIManager.ShowEffect(EffectType.ButtonTouchSmall, buttonEquipment.gameObject, false);

        UmengManager.ButtonEvent(ButtonEventType.Main_Equipment);

        UIManager.GetInstance().ShowPanel("Panel_Equipment");
    }

    void OnButtonShop()
    {
        UIManager.ShowEffect(EffectType.ButtonTouchSmall, buttonShop.gameObject, false);

        UmengManager.ButtonEvent(ButtonEventType.Main_Shop);

        UIManager.GetInstance().ShowPanel("Panel_Shop");
    }

    void OnButtonUpgrade()
    {
        UIManager.ShowEffect(EffectType.ButtonTouchSmall, buttonUpgrade.gameObject, false);

        UmengManager.ButtonEvent(ButtonEventType.Main_Upgrade);

        UIManager.GetInstance().ShowUpgradePanel();

        // This checks the current step by value and completes step 31 only after the upgrade panel
        // has been requested.
        if (GuideManager.GetStep() == 31)
        {
            GuideManager.StepDone(0f);
        }
    }

    void OnButtonMission()
    {
        UIManager.ShowEffect(EffectType.ButtonTouchSmall, buttonMission.gameObject, false);

        UmengManager.ButtonEvent(ButtonEventType.Main_Mission);

        UIManager.GetInstance().ShowPanel("Panel_Mission");
    }

    void OnButtonGifts()
    {
    }

    void OnButtonSaleWeapon()
    {
        UmengManager.ButtonEvent(ButtonEventType.Main_SaleWeapon);
        // Each sale handler logs its own event and then asks SaleManager to show the offer of the
        // matching SaleType.
        SaleManager.Show(SaleType.Weapon);
    }

    void OnButtonSaleCurrency()
    {
        UmengManager.ButtonEvent(ButtonEventType.Main_SaleCurrency);
        SaleManager.Show(SaleType.Currency);
    }

    void OnButtonSaleProp()
    {
        UmengManager.ButtonEvent(ButtonEventType.Main_SaleProp);
        SaleManager.Show(SaleType.Prop);
    }

    void OnButtonSaleExp()
    {
        // The analytics event for the exp sale is Main_Exp, not a Main_Sale name like the other
        // three.
        UmengManager.ButtonEvent(ButtonEventType.Main_Exp);
        SaleManager.Show(SaleType.Exp);
    }
    void OnButtonVideo()
    {
        // The reward is granted by PropManager.WatchVideoFinished, which is passed as the callback
        // for the video.
        MyVideoManager.Show(PropManager.WatchVideoFinished);
    }
    void OnButtonReview()
    {
        // The review page opens on every press, but the flag check below means the reward is
        // scheduled only while isHideReview is still false.
        MyMarketingManager.Review();
        if (!SystemManager.GetPlayerData().isHideReview)
        {
            SystemManager.GetPlayerData().isHideReview = true;
            // Invoke finds the method by its name string, so renaming GetReviewRewards would stop
            // the reward without any compile error. The delay is one second.
            Invoke("GetReviewRewards", 1);
        }
    }
    void GetReviewRewards()
    {
        PropManager.ReviewFinished();
    }

    public UISprite GetModeGeneral()
    {
        // Returns the sprite found at the Item_Mode_General path in DoInit; it is null before
        // DoInit runs.
        return spriteModeGeneral;
    }
    public UISprite GetSpriteUpgradeLevel()
    {
        // Returns the upgrade button's sprite, the same node that UpdateMenuButtonPosition
        // resizes.
        return spriteUpgradeLevel;
    }
}
