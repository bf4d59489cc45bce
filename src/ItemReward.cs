using UnityEngine;

/// <summary>
/// A reward icon with its count (map info, game finish, hints). Pressing it calls the first
/// delegate and releasing it the second, so a caller can show and hide a description.
/// </summary>
public class ItemReward : ItemBasic
{
	public delegate void OnShowInfo();
	public delegate void OnHideInfo();

	private const string SPRITE_ICON = "Sprite_Icon";
	private const string LABEL_COUNT = "Label_Count";

	private UISprite spriteIcon;
	private UILabel labelCount;

	private OnShowInfo onShowInfo;
	private OnHideInfo onHideInfo;

	public override void DoInit()
	{
		base.DoInit();
		spriteIcon = GameTools.GetComponent<UISprite>(gameObject, SPRITE_ICON);
		labelCount = GameTools.GetComponent<UILabel>(gameObject, LABEL_COUNT);
	}

	public void Init(string spriteName, int count, OnShowInfo osi = null, OnHideInfo ohi = null)
	{
		// The item may still be inactive (its Awake not yet run) when a page fills it.
		if (spriteIcon == null)
		{
			DoInit();
		}
		onShowInfo = osi;
		onHideInfo = ohi;
		gameObject.SetActive(true);
		SetSpriteName(spriteIcon, spriteName);
		SetLabel(labelCount, "x" + count);
	}

	void OnPress(bool isPressed)
	{
		if (isPressed)
		{
			if (onShowInfo != null)
			{
				onShowInfo();
			}
		}
		else if (onHideInfo != null)
		{
			onHideInfo();
		}
	}
}
