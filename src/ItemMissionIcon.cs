/*
 * Shows a mission reward as an icon whose sprite name is built from the reward type's enum name,
 * resized to the sprite's native size, with the count as text.
 */
using UnityEngine;

public class ItemMissionIcon : ItemBasic
{
	private UISprite spriteIcon;
	private UILabel labelCount;
	
	// 상속
	public override void DoInit()
	{
		spriteIcon = GameTools.GetComponent<UISprite>(gameObject, "Sprite_Icon");
		labelCount = GameTools.GetComponent<UILabel>(gameObject, "Label_Count");
	}

	// 초기화	
	public void Init(MissionReward reward)
	{
		Show(reward.type, reward.count);
	}
	
	// 보여줌
	private void Show(MissionRewardType type, int count)
	{
		spriteIcon.spriteName = "Mission_Icon_" + type.ToString();
		spriteIcon.MakePixelPerfect();
		labelCount.text = count.ToString();
	}
}
