/*
 * DoInit caches the widgets, hooks the item's UIButton and subscribes Show to SystemManager's
 * player-data event, and OnDestroy removes that subscription so a destroyed item is not redrawn.
 * Init stores the equipment and draws the parts that never change. Show then draws the marks that
 * depend on ownership. Show returns early until Init has set the equipment, because the event can
 * fire before then.
 */
using UnityEngine;

/// <summary>
/// One shop entry: picture, name and marks for locked, owned and equipped (props show how many
/// are owned). It redraws whenever the profile changes; a tap hands the equipment to the shop.
/// </summary>
public class ItemShop : ItemBasic
{
	public delegate void OnSelect(Equipment equipment);

	private const string TEXTURE_ICON = "Texture_Icon";
	private const string LABEL_NAME = "Label_Name";
	private const string LABEL_COUNT = "Label_Count";
	private const string SPRITE_LOCK = "Sprite_Lock";
	private const string SPRITE_GOT = "Sprite_Got";
	private const string SPRITE_EQUIPPED = "Sprite_Equipped";

	private UITexture textureIcon;
	private UILabel labelName;
	private UILabel labelCount;
	private UISprite spriteLock;
	private UISprite spriteGot;
	private UISprite spriteEquipped;

	private Equipment equipment;
	private OnSelect onSelect;

	public override void DoInit()
	{
		base.DoInit();
		textureIcon = GameTools.GetComponent<UITexture>(gameObject, TEXTURE_ICON);
		labelName = GameTools.GetComponent<UILabel>(gameObject, LABEL_NAME);
		labelCount = GameTools.GetComponent<UILabel>(gameObject, LABEL_COUNT);
		spriteLock = GameTools.GetComponent<UISprite>(gameObject, SPRITE_LOCK);
		spriteGot = GameTools.GetComponent<UISprite>(gameObject, SPRITE_GOT);
		spriteEquipped = GameTools.GetComponent<UISprite>(gameObject, SPRITE_EQUIPPED);
		EventDelegate.Add(GetComponent<UIButton>().onClick, OnButtonSelect);
		SystemManager.GetInstance().onUpdatePlayerData += Show;
	}

	void OnDestroy()
	{
		// When no SystemManager instance is left, there is nothing to unsubscribe from.
		if (SystemManager.GetInstance() != null)
		{
			SystemManager.GetInstance().onUpdateEquipments -= Show;
			SystemManager.GetInstance().onUpdatePlayerData -= Show;
		}
	}

	public void Init(Equipment equipment, OnSelect os)
	{
		this.equipment = equipment;
		onSelect = os;
		// Named after the model so each entry has its own path.
		name = equipment.modelName;
		if (textureIcon != null)
		{
			textureIcon.mainTexture = ShowModelManager.GetTexture(equipment);
		}
		SetLabel(labelName, equipment.showName);
		Show();
	}

	public Equipment GetEquipment()
	{
		return equipment;
	}

	private void Show()
	{
		if (equipment == null)
		{
			return;
		}
		// Props show a count and never the owned or equipped marks.
		bool isProp = equipment.type == (int)EquipmentType.Prop;
		SetActive(labelCount, isProp);
		if (isProp)
		{
			SetLabel(labelCount, "x" + equipment.count);
		}
		// The lock mark shows for any locked entry, props included.
		SetActive(spriteLock, !equipment.isUnlock);
		// For gear the equipped mark wins, so an owned gun in the main slot shows only the
		// equipped mark.
		SetActive(spriteGot, !isProp && equipment.isGot && !IsEquipped());
		SetActive(spriteEquipped, !isProp && IsEquipped());
	}

	private bool IsEquipped()
	{
		// Equipped means sitting in one of three slots: main weapon, deputy weapon or main armour.
		return equipment == EquipmentManager.GetMainWeapon() || equipment == EquipmentManager.GetDeputyWeapon() || equipment == EquipmentManager.GetMainArmor();
	}

	private void OnButtonSelect()
	{
		if (onSelect != null)
		{
			onSelect(equipment);
		}
	}
}
