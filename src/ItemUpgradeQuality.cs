using UnityEngine;

/// <summary>
/// One part slot of the quality upgrade: the part's icon and name, and how many are held against
/// how many the upgrade takes (red while short). Show(null, null) empties the slot.
/// </summary>
public class ItemUpgradeQuality : ItemBasic
{
	private const string SPRITE_ICON = "Sprite_Icon";
	private const string LABEL_NAME = "Label_Name";
	private const string LABEL_COUNT = "Label_Count";

	/// <summary>
	/// Parts of each kind taken to leave White, Green and Blue, as EquipmentManager charges them.
	/// </summary>
	private static readonly int[] PARTS_NEEDED = { 1, 3, 5 };

	private UISprite spriteIcon;
	private UILabel labelName;
	private UILabel labelCount;

	public override void DoInit()
	{
		base.DoInit();
		spriteIcon = GameTools.GetComponent<UISprite>(gameObject, SPRITE_ICON);
		labelName = GameTools.GetComponent<UILabel>(gameObject, LABEL_NAME);
		labelCount = GameTools.GetComponent<UILabel>(gameObject, LABEL_COUNT);
	}

	public void Show(UpgradePart part, Equipment equipment)
	{
		SetActive(spriteIcon, part != null);
		if (part == null || equipment == null)
		{
			SetLabel(labelName, string.Empty);
			SetLabel(labelCount, string.Empty);
			return;
		}
		int needed = equipment.quality < PARTS_NEEDED.Length ? PARTS_NEEDED[equipment.quality] : 0;
		SetSpriteName(spriteIcon, PART_TITLE + part.type + LINK + part.quality + LINK + part.location);
		SetLabel(labelName, part.name);
		SetLabel(labelCount, (part.count < needed ? "[f55640]" : "[64f724]") + part.count + "[-]/" + needed);
	}
}
