/*
 * Shows the equipment chosen for quality upgrade: its name, level, experience bar, stats next to
 * their Max values, quality colour, up to three part slots and the upgrade price. DoInit caches
 * every widget once, and then Show rebuilds the whole view from
 * EquipmentManager.GetUpgradeEquipment(). Pressing upgrade opens a blocking box and passes
 * OnUpgradeFinish as the callback to EquipmentManager.UpgradeQuality. That callback plays an
 * effect on success. Two seconds later ChangePanel closes the box and, when the upgrade was
 * refused, switches to the level-upgrade panel.
 */
using System.Collections.Generic;
using UnityEngine;

public class PanelUpgradeQuality : PanelBasic
{
    private const string ICON = "Button_Equipment/Icon";
    private const string LABEL_INFO = "Info/Label";
    private const string QUALITY = "Info/Sprite_Quality";
    private const string BUTTON_EQUIPMENT = "Button_Equipment";
    private const string BUTTON_UPGRADE = "Buttons/Button_Upgrade";
    private const string UPGRADE_QUALITY = "Items/Item_UpgradeQuality";
    private const string ICON_COIN = "Buttons/Icon_Coin";
    private const string LABEL_COIN = "Buttons/Icon_Coin/Label_Coin";
    private const string INFO_WEAPON = "Info/Info_Weapon";
    private const string INFO_ARMOR = "Info/Info_Armor";
    private const string NAME = "Info/Label_Name";
    private const string DAMAGE = "Info/Info_Weapon/Label_Damage";
    private const string CRITICAL_HIT = "Info/Info_Weapon/Label_CriticalHit";
    private const string RELOAD_TIME = "Info/Info_Weapon/Label_ReloadTime";
    private const string SCORE = "Info/Info_Weapon/Label_Score";
    private const string BULLET_COUNT = "Info/Info_Weapon/Label_BulletCount";
    private const string HP = "Info/Info_Armor/Label_HP";
    private const string MAX = "Label_Max";
    private const string LV = "Info/Label_Level";
    private const string EXP = "Info/Slider_Exp";

    /// <summary>
    /// Price label; labelCoin is the one Show writes to.
    /// </summary>
    private UILabel labelPrice;

    private UISprite spriteQuality;
    private UIButton buttonUpgrade;
    private UIButton buttonEquipment;
    /// <summary>
    /// Holds three slots, filled in DoInit from the children suffixed 0, 1 and 2; Show assumes the
    /// parts list never holds more entries than this.
    /// </summary>
    private List<ItemUpgradeQuality> itemUpgrades = new List<ItemUpgradeQuality>();

    private GameObject infoWeapon;
    private GameObject infoArmor;
    private UILabel labelName;
    private UILabel labelDamage;
    private UILabel labelDamageMax;
    private UILabel labelCriticalHit;
    private UILabel labelCriticalHitMax;
    private UILabel labelReloadTime;
    private UILabel labelReloadTimeMax;
    private UILabel labelBulletCount;
    private UILabel labelBulletCountMax;
    private UILabel labelScore;
    private UILabel labelHP;
    private UILabel labelHPMax;
    private UILabel labelLv;
    private UISlider sliderExp;
    private UILabel labelCoin;

    /// <summary>
    /// Set by OnUpgradeFinish and read by ChangePanel two seconds later, so a second upgrade
    /// finishing in between overwrites it.
    /// </summary>
    private bool isCanUpgrade;

    public override void DoInit()
    {
        GameTools.SetButton(gameObject, BUTTON_EQUIPMENT, OnSelectEquipment);
        buttonUpgrade = GameTools.SetButton(gameObject, BUTTON_UPGRADE, OnButtonUpgrade);

        buttonEquipment = GameTools.GetComponent<UIButton>(gameObject, BUTTON_EQUIPMENT);

        spriteQuality = GameTools.GetComponent<UISprite>(gameObject, QUALITY);
        // The paths are built by suffixing the index, so the prefab must name its children
        // Item_UpgradeQuality0 to Item_UpgradeQuality2.
        for (int i = 0; i < 3; i++)
        {
            ItemUpgradeQuality item = GameTools.GetComponent<ItemUpgradeQuality>(gameObject, UPGRADE_QUALITY + i);
            itemUpgrades.Add(item);
        }

        infoWeapon = transform.FindChild(INFO_WEAPON).gameObject;
        infoArmor = transform.FindChild(INFO_ARMOR).gameObject;
        labelName = GameTools.GetComponent<UILabel>(gameObject, NAME);
        labelDamage = GameTools.GetComponent<UILabel>(gameObject, DAMAGE);
        // Each Max label is looked up as a child named Label_Max under its stat label, so these
        // lines depend on the stat labels above being found first.
        labelDamageMax = GameTools.GetComponent<UILabel>(labelDamage.gameObject, MAX);
        labelCriticalHit = GameTools.GetComponent<UILabel>(gameObject, CRITICAL_HIT);
        labelCriticalHitMax = GameTools.GetComponent<UILabel>(labelCriticalHit.gameObject, MAX);
        labelReloadTime = GameTools.GetComponent<UILabel>(gameObject, RELOAD_TIME);
        labelReloadTimeMax = GameTools.GetComponent<UILabel>(labelReloadTime.gameObject, MAX);
        labelScore = GameTools.GetComponent<UILabel>(gameObject, SCORE);
        labelBulletCount = GameTools.GetComponent<UILabel>(gameObject, BULLET_COUNT);
        labelBulletCountMax = GameTools.GetComponent<UILabel>(labelBulletCount.gameObject, MAX);
        labelHP = GameTools.GetComponent<UILabel>(gameObject, HP);
        labelHPMax = GameTools.GetComponent<UILabel>(labelHP.gameObject, MAX);
        labelLv = GameTools.GetComponent<UILabel>(gameObject, LV);
        sliderExp = GameTools.GetComponent<UISlider>(gameObject, EXP);
        labelCoin = GameTools.GetComponent<UILabel>(gameObject, LABEL_COIN);
    }

    public override void DoShow()
    {
        Show();
    }

    /// <summary>
    /// Goes back one panel only when the previous panel is Ready, Equipment or Shop; from any other
    /// panel it returns to the main panel.
    /// </summary>
    public override void Back()
    {
        switch (UIManager.GetInstance().GetOldPanel())
        {
            case "Panel_Ready":
            case "Panel_Equipment":
            case "Panel_Shop":
                UIManager.GetInstance().BackPanel();
                break;
            default:
                UIManager.GetInstance().BackMainPanel();
                break;
        }
    }

    private void Show()
    {
        Equipment equipment = EquipmentManager.GetUpgradeEquipment();

        // Only retargets the preview camera while the panel is active, so a Show call on a hidden
        // panel leaves the camera alone.
        if (gameObject.activeSelf)
        {
            ShowModelManager.ChangeTurnCamera(equipment);
        }

        // Quality 3 or higher hides the upgrade button and the part slots.
        buttonUpgrade.gameObject.SetActive(equipment.quality < 3);
        spriteQuality.color = EquipmentManager.GetQualityColor((EquipmentQuality)equipment.quality);

        ShowText(equipment);

        // Clears all three slots first, so slots past the number of parts returned below stay
        // empty rather than keeping data from an earlier equipment.
        for (int i = 0; i < itemUpgrades.Count; i++)
        {
            itemUpgrades[i].Show(null, null);
            itemUpgrades[i].gameObject.SetActive(equipment.quality < 3);
        }

        List<UpgradePart> list = EquipmentManager.GetParts(equipment);

        for (int i = 0; i < list.Count; i++)
        {
            itemUpgrades[i].Show(list[i], equipment);
        }

        labelCoin.text = equipment.upgradeQualityPrice.ToString();
    }

    private void ShowText(Equipment equipment)
    {
        labelName.text = equipment.showName;

        labelLv.text = (equipment.level + 1).ToString();
        // Progress is measured within the current level. For example, with GetExpValue(level)=100,
        // GetExpValue(level+1)=250 and exp=175, old=75 and max=150, so the slider shows 0.5.
        int old = equipment.exp - EquipmentManager.GetExpValue(equipment.level);
        int max = EquipmentManager.GetExpValue(equipment.level + 1) - EquipmentManager.GetExpValue(equipment.level);
        sliderExp.value = GameTools.Int2Float(old) / GameTools.Int2Float(max);

        // The type is stored as an int, so each enum value is cast. A type outside these four
        // cases leaves both info panels as they were.
        switch (equipment.type)
        {
            case (int)EquipmentType.LightWeapon:
            case (int)EquipmentType.Sniper:
            case (int)EquipmentType.HeavyWeapon:
                labelDamage.text = equipment.damage.ToString();
                // Each Max label is computed by EquipmentManager from the equipment index and the
                // fixed argument 59, not taken from the equipment itself.
                labelDamageMax.text = EquipmentManager.GetWeaponDamage(equipment.index, 59).ToString();
                labelCriticalHit.text = GameTools.FloatLimit2(equipment.criticalHit) + "%";
                labelCriticalHitMax.text = GameTools.FloatLimit2(EquipmentManager.GetWeaponCriticleHit(equipment.index, 59)) + "%";
                labelReloadTime.text = equipment.reloadTime + "s";
                labelReloadTimeMax.text = EquipmentManager.GetWeaponReloadTime(equipment.index, 59) + "s";
                labelBulletCount.text = equipment.bulletCount.ToString();
                labelBulletCountMax.text = equipment.bulletCount.ToString();
                labelScore.text = GameTools.Float2Int(equipment.score) + "/" + EquipmentManager.GetWeaponScore(equipment.index, 59);

                infoWeapon.SetActive(true);
                infoArmor.SetActive(false);
                break;
            case (int)EquipmentType.Armor:
                labelHP.text = equipment.addHp.ToString();
                labelHPMax.text = EquipmentManager.GetArmorHP(equipment.index, 59).ToString();

                infoArmor.SetActive(true);
                infoWeapon.SetActive(false);
                break;
        }
    }

    private void OnSelectEquipment()
    {
        GameConst.selectionType = SelectionType.All;
        UIManager.GetInstance().ShowPanel("Panel_SelectEquipment");
    }

    private void OnButtonUpgrade()
    {
        // The box stays open until ChangePanel runs, which happens only if UpgradeQuality calls
        // OnUpgradeFinish.
        UIManager.ShowBox(true);
        EquipmentManager.UpgradeQuality(OnUpgradeFinish);
        Show();
    }

    private void OnUpgradeFinish(bool isCanUpgrade, bool isFinish)
    {
        this.isCanUpgrade = isCanUpgrade;

        if (isFinish)
        {
            CreateEffect();
        }

        // Invoke finds ChangePanel by its string name, so renaming that method silently stops the
        // box from closing.
        Invoke("ChangePanel", 2);
    }

    private void ChangePanel()
    {
        UIManager.ShowBox(false);

        // A refused upgrade sends the player to the level-upgrade panel.
        if (!isCanUpgrade)
        {
            UIManager.GetInstance().ShowPanel("Panel_UpgradeLevel");
        }
    }

    private void CreateEffect()
    {
        UIManager.ShowEffect(EffectType.Upgrade, buttonEquipment.gameObject, true);
    }
}
