using UnityEngine;

/// <summary>
/// One player's card on the PK loading screen: name, PK group, wins, win rate and main weapon.
/// </summary>
public class ItemPKInfo : ItemBasic
{
	private const string LABEL_NAME = "Label_Name";
	private const string LABEL_GROUP = "Label_Group";
	private const string LABEL_WIN_COUNT = "Label_WinCount";
	private const string LABEL_WIN_PROBABILITY = "Label_WinProbability";
	private const string SPRITE_WEAPON = "Sprite_Weapon";

	private UILabel labelName;
	private UILabel labelGroup;
	private UILabel labelWinCount;
	private UILabel labelWinProbability;
	private UISprite spriteWeapon;

	public override void DoInit()
	{
		base.DoInit();
		labelName = GameTools.GetComponent<UILabel>(gameObject, LABEL_NAME);
		labelGroup = GameTools.GetComponent<UILabel>(gameObject, LABEL_GROUP);
		labelWinCount = GameTools.GetComponent<UILabel>(gameObject, LABEL_WIN_COUNT);
		labelWinProbability = GameTools.GetComponent<UILabel>(gameObject, LABEL_WIN_PROBABILITY);
		spriteWeapon = GameTools.GetComponent<UISprite>(gameObject, SPRITE_WEAPON);
	}

	/// <summary>
	/// The win rate is a percentage with at most two decimals, e.g. 62.5 gives "62.5%".
	/// </summary>
	public void Init(PKPlayerData data)
	{
		SetLabel(labelName, data.playername);
		SetLabel(labelGroup, data.groupName);
		SetLabel(labelWinCount, data.winCount.ToString());
		SetLabel(labelWinProbability, GameTools.FloatLimit2(data.winProbability) + "%");
		Equipment weapon = EquipmentManager.GetWeapon(data.weapon1);
		SetSpriteName(spriteWeapon, EQUIPMENT_TITLE + weapon.type + LINK + weapon.index);
	}
}
