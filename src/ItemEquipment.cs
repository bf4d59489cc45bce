/*
 * DoInit caches the widgets by child path and hooks the UIButton on the item's own root, so the
 * prefab root needs a UIButton and DoInit must come before Init. Init stores the equipment and the
 * callback, then fills the slot. The icon and quality sprite are optional and are skipped when the
 * prefab lacks them. A later tap passes the stored equipment to the callback.
 */
using UnityEngine;

/// <summary>
/// One equipment slot (main weapon, deputy weapon, armour): picture, name, level, score and
/// quality colour. A tap hands the equipment to the delegate.
/// </summary>
public class ItemEquipment : ItemBasic
{
	public delegate void OnSelect(Equipment e);

	private const string TEXTURE_ICON = "Texture_Icon";
	private const string LABEL_NAME = "Label_Name";
	private const string LABEL_LEVEL = "Label_Level";
	private const string LABEL_SCORE = "Label_Score";
	private const string SPRITE_QUALITY = "Sprite_Quality";

	private UITexture textureIcon;
	private UILabel labelName;
	private UILabel labelLevel;
	private UILabel labelScore;
	private UISprite spriteQuality;

	private Equipment equipment;
	private OnSelect onSelect;

	public override void DoInit()
	{
		base.DoInit();
		textureIcon = GameTools.GetComponent<UITexture>(gameObject, TEXTURE_ICON);
		labelName = GameTools.GetComponent<UILabel>(gameObject, LABEL_NAME);
		labelLevel = GameTools.GetComponent<UILabel>(gameObject, LABEL_LEVEL);
		labelScore = GameTools.GetComponent<UILabel>(gameObject, LABEL_SCORE);
		spriteQuality = GameTools.GetComponent<UISprite>(gameObject, SPRITE_QUALITY);
		EventDelegate.Add(GetComponent<UIButton>().onClick, OnButtonSelect);
	}

	public void Init(Equipment equipment, OnSelect os)
	{
		this.equipment = equipment;
		onSelect = os;
		if (textureIcon != null)
		{
			textureIcon.mainTexture = ShowModelManager.GetTexture(equipment);
		}
		SetLabel(labelName, equipment.showName);
		// Levels are kept zero-based and shown one-based.
		SetLabel(labelLevel, "Lv." + (equipment.level + 1));
		// Armour shows its added hp and everything else shows its score, cut toward zero, so 123.9
		// gives "123".
		SetLabel(labelScore, GameTools.Float2Int(equipment.type == (int)EquipmentType.Armor ? equipment.addHp : equipment.score).ToString());
		if (spriteQuality != null)
		{
			spriteQuality.color = EquipmentManager.GetQualityColor((EquipmentQuality)equipment.quality);
		}
	}

	private void OnButtonSelect()
	{
		// Without a callback the tap does nothing.
		if (onSelect != null)
		{
			onSelect(equipment);
		}
	}
}
