/*
 * Drives a shop screen with five tabbed grids of equipment items and an info area for the selected
 * item. DoInit caches the widgets, wires the buttons and tabs, and subscribes UpdateInfo to
 * equipment updates. It then builds one item for each entry of the player data's weapon, armor and
 * prop lists, placing it in the grid that matches its type. Tab changes go through OnToggleChange,
 * which shows the matching grid and picks its first item through GetFirstEquipment; item clicks
 * reach ShowInfo through OnSelect. ShowInfo stores the choice in selectedEquipment, which the buy,
 * equip, upgrade and unlock handlers then act on.
 */
using System.Collections.Generic;
using UnityEngine;

public class PanelShop : PanelBasic
{
    /// <summary>
    /// ShowText turns on one of the weapon, armor and prop panels by equipment.type and always
    /// turns the sale panel off.
    /// </summary>
    const string INFO_WEAPON = "Infos/Info_Weapon";
    const string INFO_ARMOR = "Infos/Info_Armor";
    const string INFO_PROP = "Infos/Info_Prop";
    const string INFO_SALE = "Infos/Info_Sale";

    const string NAME = "Infos/Label_Name";
    const string DAMAGE = "Infos/Info_Weapon/Label_Damage";
    const string CRITICAL_HIT = "Infos/Info_Weapon/Label_CriticalHit";
    const string RELOAD_TIME = "Infos/Info_Weapon/Label_ReloadTime";
    const string SCORE = "Infos/Label_Score";
    const string BULLET_COUNT = "Infos/Info_Weapon/Label_BulletCount";
    const string HP = "Infos/Info_Armor/Label_HP";
    const string TEXT = "Infos/Info_Prop/Label_Text";
    const string INFO = "Infos/Info_Sale/Label_Text";
    /// <summary>
    /// MAX and PRICE are relative names resolved under different parents in DoInit: each stat label
    /// has its own Label_Max child, and both the buy button and the unlock group hold a
    /// Label_Price.
    /// </summary>
    const string MAX = "Label_Max";
    const string PRICE = "Label_Price";
    const string UNLOCK_CONDITION = "Infos/Label_UnlockCondition";

    const string BUTTON_BUY = "Infos/Button_Buy";
    const string BUTTON_EQUIP = "Infos/Button_Equip";
    const string BUTTON_UPGRADE = "Infos/Button_Upgrade";
    /// <summary>
    /// Resolved under parentUnlock, not under the panel root.
    /// </summary>
    const string BUTTON_UNLOCK = "Button_Unlock";
    const string UNITE = "Sprite_Unit";

    /// <summary>
    /// Grids are keyed by equipment.type 0 to 4, the same mapping that GetRoot and ShowText use.
    /// </summary>
    const string ROOT_LIGHT_WEAPON = "Items/Items_LightWeapon";
    const string ROOT_HEAVY_WEAPON = "Items/Items_HeavyWeapon";
    const string ROOT_SNIPER = "Items/Items_Sniper";
    const string ROOT_ARMOR = "Items/Items_Armor";
    const string ROOT_PROP = "Items/Items_Prop";

    const string TOGGLE_LIGHT_WEAPON = "Buttons/Toggle_LightWeapon";
    const string TOGGLE_HEAVY_WEAPON = "Buttons/Toggle_HeavyWeapon";
    const string TOGGLE_SNIPER = "Buttons/Toggle_Sniper";
    const string TOGGLE_ARMOR = "Buttons/Toggle_Armor";
    const string TOGGLE_PROP = "Buttons/Toggle_Prop";
    const string TOGGLE_SALE = "Buttons/Toggle_Sale";

    const string TEXTURE_MODEL = "Texture_Show";

    const string PARENT_UNLOCK = "Infos/Parent_Unlock";

    GameObject infoWeapon;
    GameObject infoArmor;
    GameObject infoProp;
    GameObject infoSale;

    UILabel labelName;
    UILabel labelDamage;
    UILabel labelDamageMax;
    UILabel labelCriticalHit;
    UILabel labelCriticalHitMax;
    UILabel labelReloadTime;
    UILabel labelReloadTimeMax;
    UILabel labelBulletCount;
    UILabel labelBulletCountMax;
    UILabel labelScore;
    UILabel labelHP;
    UILabel labelHPMax;
    UILabel labelText;
    UILabel labelPrice;
    UILabel labelUnlockPrice;
    UILabel labelUnlockCondition;

    UIButton buttonBuy;
    UIButton buttonEquip;
    UIButton buttonUpgrade;
    UISprite spriteUnit;

    UIGrid rootLightWeapon;
    UIGrid rootHeavyWeapon;
    UIGrid rootSniper;
    UIGrid rootArmor;
    UIGrid rootProp;

    UIToggle toggleLightWeapon;
    UIToggle toggleHeavyWeapon;
    UIToggle toggleSniper;
    UIToggle toggleArmor;
    UIToggle toggleProp;

    UITexture textureModel;

    GameObject parentUnlock;

    /// <summary>
    /// Item shown in the info area, shared by ShowInfo, UpdateInfo, OnToggleChange and every button
    /// handler; null means the info area is cleared.
    /// </summary>
    private Equipment selectedEquipment;

    /// <summary>
    /// The widgets must be cached before CreateItems runs, because it places items through GetRoot,
    /// which reads the grid fields.
    /// </summary>
    public override void DoInit() {
        parentUnlock = transform.FindChild(PARENT_UNLOCK).gameObject;
        //Info
        infoWeapon = transform.FindChild(INFO_WEAPON).gameObject;
        infoArmor = transform.FindChild(INFO_ARMOR).gameObject;
        infoProp = transform.FindChild(INFO_PROP).gameObject;
        infoSale = transform.FindChild(INFO_SALE).gameObject;
        //Label
        labelName = gameObject.GetComponent<UILabel>(NAME);
        labelDamage = gameObject.GetComponent<UILabel>(DAMAGE);
        labelDamageMax = labelDamage.gameObject.GetComponent<UILabel>(MAX);
        labelCriticalHit = gameObject.GetComponent<UILabel>(CRITICAL_HIT);
        labelCriticalHitMax = labelCriticalHit.gameObject.GetComponent<UILabel>(MAX);
        labelReloadTime = gameObject.GetComponent<UILabel>(RELOAD_TIME);
        labelReloadTimeMax = labelReloadTime.gameObject.GetComponent<UILabel>(MAX);
        labelScore = gameObject.GetComponent<UILabel>(SCORE);
        labelBulletCount = gameObject.GetComponent<UILabel>(BULLET_COUNT);
        labelBulletCountMax = labelBulletCount.gameObject.GetComponent<UILabel>(MAX);
        labelHP = gameObject.GetComponent<UILabel>(HP);
        labelHPMax = labelHP.gameObject.GetComponent<UILabel>(MAX);
        labelText = gameObject.GetComponent<UILabel>(TEXT);
        //Button
        buttonBuy = gameObject.GetComponent<UIButton>(BUTTON_BUY);
        buttonEquip = gameObject.GetComponent<UIButton>(BUTTON_EQUIP);
        buttonUpgrade = gameObject.GetComponent<UIButton>(BUTTON_UPGRADE);
        spriteUnit = buttonBuy.gameObject.GetComponent<UISprite>(UNITE);
        labelPrice = buttonBuy.gameObject.GetComponent<UILabel>(PRICE);
        labelUnlockPrice = parentUnlock.gameObject.GetComponent<UILabel>(PRICE);
        labelUnlockCondition = gameObject.GetComponent<UILabel>(UNLOCK_CONDITION);
        gameObject.SetButton(BUTTON_BUY, OnButtonBuy);
        gameObject.SetButton(BUTTON_EQUIP, OnButtonEquip);
        gameObject.SetButton(BUTTON_UPGRADE, OnButtonUpgrade);
        parentUnlock.gameObject.SetButton(BUTTON_UNLOCK, OnButtonUnlock);
        //Root
        rootLightWeapon = gameObject.GetComponent<UIGrid>(ROOT_LIGHT_WEAPON);
        rootHeavyWeapon = gameObject.GetComponent<UIGrid>(ROOT_HEAVY_WEAPON);
        rootSniper = gameObject.GetComponent<UIGrid>(ROOT_SNIPER);
        rootArmor = gameObject.GetComponent<UIGrid>(ROOT_ARMOR);
        rootProp = gameObject.GetComponent<UIGrid>(ROOT_PROP);
        //Toggle
        toggleLightWeapon = gameObject.GetToggle(TOGGLE_LIGHT_WEAPON, OnToggleChange);
        // Makes the light weapon tab the one active at start.
        toggleLightWeapon.startsActive = true;
        toggleHeavyWeapon = gameObject.GetToggle(TOGGLE_HEAVY_WEAPON, OnToggleChange);
        toggleSniper = gameObject.GetToggle(TOGGLE_SNIPER, OnToggleChange);
        toggleArmor = gameObject.GetToggle(TOGGLE_ARMOR, OnToggleChange);
        toggleProp = gameObject.GetToggle(TOGGLE_PROP, OnToggleChange);
        //Texture
        textureModel = gameObject.GetComponent<UITexture>(TEXTURE_MODEL);
        //Other
        SystemManager.GetInstance().onUpdateEquipments += UpdateInfo;
        CreateItems();
    }

    /// <summary>
    /// ChangePage runs first because setting toggle values can fire OnToggleChange and select a
    /// first item. A pending GameConst.shopEquipment is then shown over that item and cleared so it
    /// is used only once. Otherwise only the model of the previous selection is shown again.
    /// </summary>
    public override void DoShow() {
        ChangePage();
        if (GameConst.shopEquipment != null) {
            ShowInfo(GameConst.shopEquipment);
            GameConst.shopEquipment = null;
        }
        else if (selectedEquipment != null)
        {
            ShowModel(selectedEquipment);
        }
    }
    /// <summary>
    /// Each toggle compares against a distinct enum value, so at most one ends up on; for an
    /// unmatched type all five are set off.
    /// </summary>
    private void ChangePage() {
        toggleLightWeapon.value = GameConst.equipmentType == EquipmentType.LightWeapon;
        toggleHeavyWeapon.value = GameConst.equipmentType == EquipmentType.HeavyWeapon;
        toggleSniper.value = GameConst.equipmentType == EquipmentType.Sniper;
        toggleArmor.value = GameConst.equipmentType == EquipmentType.Armor;
        toggleProp.value = GameConst.equipmentType == EquipmentType.Prop;
    }

    public override void Back() {
        UIManager.GetInstance().BackPanel();
    }

    /// <summary>
    /// Items are built only here, once per DoInit. Weapons, armors and props all share the
    /// Item_Shop prefab and the OnSelect callback, and GetRoot puts each one into the grid for its
    /// type.
    /// </summary>
    private void CreateItems() {
        List<Equipment> weapons = SystemManager.GetPlayerData().weapons;
        List<Equipment> armors = SystemManager.GetPlayerData().armors;
        List<Equipment> props = SystemManager.GetPlayerData().props;
        for (int i = 0; i < weapons.Count; i++) {
            ItemShop item = UIManager.GetInstance().LoadItem("Item_Shop", GetRoot(weapons[i])) as ItemShop;
            item.Init(weapons[i], OnSelect);
        }
            for (int i = 0; i < armors.Count; i++)
            {
                ItemShop item = UIManager.GetInstance().LoadItem("Item_Shop", GetRoot(armors[i])) as ItemShop;
                item.Init(armors[i], OnSelect);
            }
                for (int i = 0; i < props.Count; i++)
                {
                    ItemShop item = UIManager.GetInstance().LoadItem("Item_Shop", GetRoot(props[i])) as ItemShop;
                    item.Init(props[i], OnSelect);
                }
    }

    /// <summary>
    /// With null, ShowInfo hides the name, the info panels, the model texture, the buttons and the
    /// unlock group, then returns early.
    /// </summary>
    private void ShowInfo(Equipment equipment) {        
        selectedEquipment = equipment;
        if (equipment == null)
        {
            labelName.gameObject.SetActive(false);
            infoWeapon.SetActive(false);
            infoArmor.SetActive(false);
            infoProp.SetActive(false);
            textureModel.enabled = false;
            buttonBuy.gameObject.SetActive(false);
            buttonEquip.gameObject.SetActive(false);
            buttonUpgrade.gameObject.SetActive(false);
            parentUnlock.gameObject.SetActive(false);
            return;
        }
        // Example: isUnlock true and isGot false shows only Buy; both true shows Equip and
        // Upgrade; isUnlock false hides all three.
        buttonBuy.gameObject.SetActive(!equipment.isGot && equipment.isUnlock);
        buttonEquip.gameObject.SetActive(equipment.isGot && equipment.isUnlock);
        buttonUpgrade.gameObject.SetActive(equipment.isGot && equipment.isUnlock);
        // The unlock group appears only for a locked item with a positive unlock price. A locked
        // item with price 0 shows just the unlock condition text.
        if (!equipment.isUnlock && equipment.unlockPrice > 0)
        {
            parentUnlock.gameObject.SetActive(true); 
        }
        else
        {
            parentUnlock.gameObject.SetActive(false);
        }
        labelName.gameObject.SetActive(true);
        labelName.text = equipment.showName;        
        //解锁条件
        labelUnlockCondition.text = EquipmentManager.GetUnlockCondition(equipment);
        textureModel.enabled = true;
        ShowText(equipment);
        ShowModel(equipment);
    }

    /// <summary>
    /// With nothing selected, this goes through the null branch of ShowInfo and hides the info
    /// area.
    /// </summary>
    private void UpdateInfo()
    {
        ShowInfo(selectedEquipment);
    }

    private void ShowText(Equipment equipment) {
        spriteUnit.spriteName = equipment.isGemItem ? "Unit_Gem_Small" : "Unit_Coin_Small";
        // Resizes the widget to the size of the newly set coin or gem sprite.
        spriteUnit.MakePixelPerfect();
        // The price is prefixed with the GameConst color string of its currency.
        labelPrice.text = (equipment.isGemItem ? GameConst.COLOR_GEM : GameConst.COLOR_COIN) + equipment.price;
        labelUnlockPrice.text =  equipment.unlockPrice + "";
        // Hidden by default; only the weapon branch shows it again.
        labelScore.gameObject.SetActive(false);
        switch (equipment.type) {
            case 0:
            case 1:
            case 2:
                labelDamage.text = equipment.damage.ToString();
                // Every Max label here is read from EquipmentManager with the item's index and the
                // fixed argument 59.
                labelDamageMax.text = EquipmentManager.GetWeaponDamage(equipment.index, 59).ToString();
                labelCriticalHit.text = GameTools.FloatLimit2(equipment.criticalHit) + "%";
                labelCriticalHitMax.text = GameTools.FloatLimit2(EquipmentManager.GetWeaponCriticleHit(equipment.index, 59)) + "%";
                labelReloadTime.text = equipment.reloadTime + "s";
                labelReloadTimeMax.text = EquipmentManager.GetWeaponReloadTime(equipment.index, 59) + "s";
                labelBulletCount.text = equipment.bulletCount.ToString();
                labelBulletCountMax.text = equipment.bulletCount + "";
                labelScore.text = EquipmentManager.GetWeaponScore(equipment.index, 59).ToString();
                labelScore.gameObject.SetActive(true);
                infoWeapon.SetActive(true);
                infoArmor.SetActive(false);
                infoProp.SetActive(false);
                infoSale.SetActive(false);
                break;
            case 3:
                labelHP.text = equipment.addHp.ToString();
                labelHPMax.text = EquipmentManager.GetArmorHP(equipment.index, 59).ToString();
                infoArmor.SetActive(true);
                infoWeapon.SetActive(false);
                infoProp.SetActive(false);
                infoSale.SetActive(false);
                break;
            case 4:
                labelText.text = equipment.info;
                infoProp.SetActive(true);
                infoArmor.SetActive(false);
                infoWeapon.SetActive(false);
                infoSale.SetActive(false);
                break;
            // An unknown type leaves the info panels as they were.
            default:
                break;
        }
    }
    /// <summary>
    /// The turn camera changes only while this panel's own object is active.
    /// </summary>
    private void ShowModel(Equipment equipment) {
        if (gameObject.activeSelf) {
            ShowModelManager.ChangeTurnCamera(equipment);
        }
    }

    /// <summary>
    /// Checks the toggles in a fixed order and takes the grid of the first one that is on; with
    /// none on, the empty array leads to ShowInfo(null). GetComponentsInChildren without
    /// includeInactive skips inactive objects, so this relies on OnToggleChange having activated
    /// the grid first. shops[0] is the first item in hierarchy order.
    /// </summary>
    private void GetFirstEquipment()
    {
        ItemShop[] shops = new ItemShop[0];
        if (toggleLightWeapon.value)
        {
            shops = rootLightWeapon.GetComponentsInChildren<ItemShop>();
        }
        else if (toggleHeavyWeapon.value)
        {
            shops = rootHeavyWeapon.GetComponentsInChildren<ItemShop>();
        }
        else if (toggleSniper.value)
        {
            shops = rootSniper.GetComponentsInChildren<ItemShop>();
        }
        else if (toggleArmor.value)
        {
            shops = rootArmor.GetComponentsInChildren<ItemShop>();
        }
        else if (toggleProp.value)
        {
            shops = rootProp.GetComponentsInChildren<ItemShop>();
        }
        ShowInfo(shops.Length > 0 ? shops[0].GetEquipment() : null);
    }

    /// <summary>
    /// Returns null for a type outside 0 to 4.
    /// </summary>
    private GameObject GetRoot(Equipment equipment) {
        switch (equipment.type) {
            case 0: return rootLightWeapon.gameObject;
            case 1: return rootHeavyWeapon.gameObject;
            case 2: return rootSniper.gameObject;
            case 3: return rootArmor.gameObject;
            case 4: return rootProp.gameObject;
            default: return null;
        }
    }

    private void OnToggleChange() {
        // UIToggle.current is the toggle whose change is being reported. Handling only the one
        // turning on keeps a toggle turning off from running the layout a second time.
        if (!UIToggle.current.value) return;
        // Grids and tab visuals mirror the toggle values: the active tab hides its Background
        // child and shows its Checkmark child.
        rootLightWeapon.gameObject.SetActive(toggleLightWeapon.value);
        rootHeavyWeapon.gameObject.SetActive(toggleHeavyWeapon.value);
        rootSniper.gameObject.SetActive(toggleSniper.value);
        rootArmor.gameObject.SetActive(toggleArmor.value);
        rootProp.gameObject.SetActive(toggleProp.value);

        toggleLightWeapon.transform.FindChild("Background").gameObject.SetActive(!toggleLightWeapon.value);
        toggleHeavyWeapon.transform.FindChild("Background").gameObject.SetActive(!toggleHeavyWeapon.value);
        toggleSniper.transform.FindChild("Background").gameObject.SetActive(!toggleSniper.value);
        toggleArmor.transform.FindChild("Background").gameObject.SetActive(!toggleArmor.value);
        toggleProp.transform.FindChild("Background").gameObject.SetActive(!toggleProp.value);
        toggleLightWeapon.transform.FindChild("Checkmark").gameObject.SetActive(toggleLightWeapon.value);
        toggleHeavyWeapon.transform.FindChild("Checkmark").gameObject.SetActive(toggleHeavyWeapon.value);
        toggleSniper.transform.FindChild("Checkmark").gameObject.SetActive(toggleSniper.value);
        toggleArmor.transform.FindChild("Checkmark").gameObject.SetActive(toggleArmor.value);
        toggleProp.transform.FindChild("Checkmark").gameObject.SetActive(toggleProp.value);
        // Switching tabs selects the first item of the new grid, or clears the info area when the
        // grid is empty; an item already shown on this tab (one DoShow was asked for before the
        // toggles started) stays.
        if (selectedEquipment == null || !GetRoot(selectedEquipment).activeSelf)
        {
            GetFirstEquipment();
        }
    }

    /// <summary>
    /// Item clicks go straight to ShowInfo, replacing the current selection.
    /// </summary>
    private void OnSelect(Equipment equipment) {
        ShowInfo(equipment);
    }

    /// <summary>
    /// Buy, equip, upgrade and unlock use selectedEquipment without a null check. Their buttons are
    /// hidden whenever ShowInfo gets null.
    /// </summary>
    private void OnButtonBuy() {
        EquipmentManager.Buy(selectedEquipment);
    }

    private void OnButtonEquip() {
        // Armor (type 3) is selected directly; weapons first open Popup_Equip, which reports the
        // chosen slot to OnEquip.
        if (selectedEquipment.type == 3)
        {
            GameConst.selectionType = SelectionType.Armor;
            EquipmentManager.Selected(selectedEquipment);
        }
        else
        {
            PopupEquip.onSelect = OnEquip;
            UIManager.GetInstance().ShowPopup("Popup_Equip");
        }
    }

    private void OnButtonUpgrade() {
        // In this class, GameConst.selectionType is always assigned before
        // EquipmentManager.Selected is called.
        GameConst.selectionType = SelectionType.All;
        EquipmentManager.Selected(selectedEquipment);
        UIManager.GetInstance().ShowUpgradePanel();
    }

    private void OnButtonUnlock()
    {
        EquipmentManager.Unlock(selectedEquipment);
    }

    /// <summary>
    /// Callback handed to PopupEquip: true picks the main weapon slot and false the deputy slot,
    /// before the selection is passed on.
    /// </summary>
    private void OnEquip(bool isMain) {
        GameConst.selectionType = isMain ? SelectionType.MainWeapon : SelectionType.DeputyWeapon;
        EquipmentManager.Selected(selectedEquipment);
    }
}
