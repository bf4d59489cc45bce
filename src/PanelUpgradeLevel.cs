/*
 * Levels up the equipment that EquipmentManager.GetUpgradeEquipment returns, using the exp cards
 * kept in the profile's upgradeExpCards. Show draws everything from those two sources, and it runs
 * again on every profile update through onUpdatePlayerData. Upgrade puts up the box and calls
 * EquipmentManager.UpgradeLevel, which answers through OnUpgradeFinish. That stores isCanUpgrade
 * and schedules ChangePanel by name, two seconds later when the level-up effect plays and with no
 * delay otherwise. ChangePanel hides the box and may open the quality panel.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Raises the selected equipment's level with exp cards: its stats, level and exp bar, the
/// selected cards in CARD_COUNT slots (a slot opens Panel_ExpCards), the exp they add and the coin
/// price. At the quality's level cap the upgrade hands over to Panel_UpgradeQuality.
/// </summary>
public class PanelUpgradeLevel : PanelBasic
{
	/// <summary>
	/// Sizes both slot arrays and the slot loops, so the scene needs children Items/Item_Upgrade0
	/// up to Item_Upgrade4.
	/// </summary>
	private const int CARD_COUNT = 5;

	private const string BUTTON_EQUIPMENT = "Button_Equipment";
	private const string BUTTON_UPGRADE = "Buttons/Button_Upgrade";
	private const string BUTTON_QUICK = "Buttons/Button_Quick";
	private const string LABEL_COIN = "Buttons/Icon_Coin/Label_Coin";
	private const string ITEM_UPGRADE = "Items/Item_Upgrade";
	private const string ITEM_TEXT = "Label_Text";
	private const string NAME = "Info/Label_Name";
	private const string QUALITY = "Info/Sprite_Quality";
	private const string LV = "Info/Label_Level";
	private const string EXP = "Info/Slider_Exp";
	private const string ADD_EXP = "Info/Label_AddExp";
	private const string SCORE = "Info/Label_Score";

	private UISprite spriteUpgrade;
	private UISprite[] itemUpgrades = new UISprite[CARD_COUNT];
	private UILabel[] labelCards = new UILabel[CARD_COUNT];
	private UIButton buttonEquipment;
	private UILabel labelCoin;
	private UILabel labelName;
	private UISprite spriteQuality;
	private UILabel labelLv;
	private UISlider sliderExp;
	private UILabel labelAddExp;
	private UILabel labelScore;

	/// <summary>
	/// Carries OnUpgradeFinish's answer across the Invoke delay to ChangePanel.
	/// </summary>
	private bool isCanUpgrade;

	public override void DoInit()
	{
		GameTools.SetButton(gameObject, BUTTON_EQUIPMENT, OnSelectEquipment);
		GameTools.SetButton(gameObject, BUTTON_UPGRADE, OnButtonUpgrade);
		GameTools.SetButton(gameObject, BUTTON_QUICK, OnButtonQuick);
		buttonEquipment = GameTools.GetComponent<UIButton>(gameObject, BUTTON_EQUIPMENT);
		spriteUpgrade = GameTools.GetComponent<UISprite>(gameObject, BUTTON_UPGRADE);
		for (int i = 0; i < CARD_COUNT; i++)
		{
			itemUpgrades[i] = GameTools.GetComponent<UISprite>(gameObject, ITEM_UPGRADE + i);
			labelCards[i] = GameTools.GetComponent<UILabel>(itemUpgrades[i].gameObject, ITEM_TEXT);
			// Every slot gets the same handler, so tapping any slot opens the card list; which
			// slot was tapped is not passed on.
			GameTools.SetButton(gameObject, ITEM_UPGRADE + i, OnButtonUpgradeItem);
		}
		labelCoin = GameTools.GetComponent<UILabel>(gameObject, LABEL_COIN);
		labelName = GameTools.GetComponent<UILabel>(gameObject, NAME);
		spriteQuality = GameTools.GetComponent<UISprite>(gameObject, QUALITY);
		labelLv = GameTools.GetComponent<UILabel>(gameObject, LV);
		sliderExp = GameTools.GetComponent<UISlider>(gameObject, EXP);
		labelAddExp = GameTools.GetComponent<UILabel>(gameObject, ADD_EXP);
		labelScore = GameTools.GetComponent<UILabel>(gameObject, SCORE);
		// Show also runs while the panel is hidden, because it is tied to every profile update.
		SystemManager.GetInstance().onUpdatePlayerData += Show;
	}

	public override void DoShow()
	{
		Show();
	}

	public override void Back()
	{
		// Returns one step only when the panel was opened from Ready, Equipment or Shop; from
		// anywhere else it goes to the main menu.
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
		// Moves the model camera only while the panel is visible, since profile updates call Show
		// even when it is hidden.
		if (gameObject.activeSelf)
		{
			ShowModelManager.ChangeTurnCamera(equipment);
		}

		SetLabel(labelName, equipment.showName);
		if (spriteQuality != null)
		{
			spriteQuality.color = EquipmentManager.GetQualityColor((EquipmentQuality)equipment.quality);
		}
		// Levels are kept zero-based and shown one-based; the bar is the progress within the level.
		SetLabel(labelLv, (equipment.level + 1).ToString());
		// Example: with GetExpValue(level) 100, GetExpValue(level + 1) 250 and exp 160, old is 60,
		// max is 150 and the bar reads 0.4. When the next level needs no more exp than this one,
		// max is 0 or less and the bar is full.
		int old = equipment.exp - EquipmentManager.GetExpValue(equipment.level);
		int max = EquipmentManager.GetExpValue(equipment.level + 1) - EquipmentManager.GetExpValue(equipment.level);
		if (sliderExp != null)
		{
			sliderExp.value = max > 0 ? Mathf.Clamp01(GameTools.Int2Float(old) / GameTools.Int2Float(max)) : 1f;
		}
		// Armour shows the hp it adds and weapons their score, both rounded through Float2Int.
		SetLabel(labelScore, GameTools.Float2Int(equipment.type == (int)EquipmentType.Armor ? equipment.addHp : equipment.score).ToString());

		List<ExpCard> cards = SystemManager.GetPlayerData().upgradeExpCards;
		int addExp = 0;
		// Cards beyond CARD_COUNT are neither shown nor counted in addExp; empty slots show "+".
		for (int i = 0; i < CARD_COUNT; i++)
		{
			bool hasCard = i < cards.Count;
			SetLabel(labelCards[i], hasCard ? GameConst.expCardName[cards[i].type] : "+");
			if (hasCard)
			{
				addExp += cards[i].exp;
			}
		}
		SetLabel(labelAddExp, "+" + addExp);
		SetLabel(labelCoin, EquipmentManager.GetUpgradePrice().ToString());
	}

	private void OnSelectEquipment()
	{
		// All lists weapons and armour together.
		GameConst.selectionType = SelectionType.All;
		UIManager.GetInstance().ShowPanel("Panel_SelectEquipment");
	}

	private void OnButtonUpgradeItem()
	{
		UIManager.GetInstance().ShowPanel("Panel_ExpCards");
		if (GuideManager.GetStep() == 32)
		{
			GuideManager.StepDone(0f);
		}
	}

	private void OnButtonQuick()
	{
		EquipmentManager.QuickAddExpCards();
		// Redraws at once so the slots and the added exp show the cards just added.
		Show();
	}

	private void OnButtonUpgrade()
	{
		// The box stays up until ChangePanel clears it, as on the quality panel.
		UIManager.ShowBox(true);
		EquipmentManager.UpgradeLevel(OnUpgradeFinish);
		// Redraws with whatever state UpgradeLevel has left; the result can arrive later, through
		// OnUpgradeFinish.
		Show();
		if (GuideManager.GetStep() == 35)
		{
			GuideManager.StepDone(0f);
		}
	}

	private void OnUpgradeFinish(bool isCanUpgrade, bool isFinish)
	{
		this.isCanUpgrade = isCanUpgrade;
		if (isFinish)
		{
			UIManager.ShowEffect(EffectType.Upgrade, buttonEquipment.gameObject, true);
		}
		// Invoke finds ChangePanel by its name, so renaming that method stops the box from being
		// hidden. The two-second delay leaves time for the effect before the panel changes.
		Invoke("ChangePanel", isFinish ? 2f : 0f);
	}

	private void ChangePanel()
	{
		// The box put up in OnButtonUpgrade is hidden only here, whether or not the quality panel
		// follows.
		UIManager.ShowBox(false);
		if (isCanUpgrade)
		{
			UIManager.GetInstance().ShowPanel("Panel_UpgradeQuality");
		}
	}

	public UISprite GetUpgradeItem()
	{
		return itemUpgrades[0];
	}

	public UISprite GetButtonUpgrade()
	{
		return spriteUpgrade;
	}
}
