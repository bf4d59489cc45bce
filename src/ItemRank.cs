/*
 * Fills one leaderboard row. DoInit looks up the widgets, and Init stores the Rank and whether it
 * is the player's own row before Show writes the values. Every widget is null-checked, so a prefab
 * may leave any of them out.
 */
using UnityEngine;

public class ItemRank : ItemBasic
{
	private UISprite spriteTitle;
	private UISprite spriteBG;
	
	private UISprite spriteIcon;
	private UILabel labelRank;
	private UILabel labelName;
	private UILabel labelWave;
	private UILabel labelKill;
	
	private bool isMyRank;
	
	private Rank rank;
	
	// 상속
	public override void DoInit()
	{
		spriteTitle = GameTools.GetComponent<UISprite>(gameObject, "Sprite_Title");
		spriteBG = GameTools.GetComponent<UISprite>(gameObject, "Sprite_BG");
		
		spriteIcon = GameTools.GetComponent<UISprite>(gameObject, "Sprite_Icon");
		labelRank = GameTools.GetComponent<UILabel>(gameObject, "Label_Rank");
		labelName = GameTools.GetComponent<UILabel>(gameObject, "Label_Name");
		labelWave = GameTools.GetComponent<UILabel>(gameObject, "Label_Wave");
		labelKill = GameTools.GetComponent<UILabel>(gameObject, "Label_Kill");
	}

	
	// 초기화
	public void Init(Rank rank, bool isMyRank)
	{
		this.rank = rank;
		this.isMyRank = isMyRank;
		
		Show();
	}
	
	// 보여줌
	private void Show()
	{
		// Renames the GameObject with a zero-padded rank: 7 becomes "07", while 12 and 100 stay as
		// they are.
		name = rank.rank < 10 ? "0" + rank.rank : rank.rank.ToString();
		
		if (spriteIcon != null)
		{
			// The icon is shown only for first place.
			spriteIcon.gameObject.SetActive(rank.rank == 1);
		}
		
		if (spriteBG != null && spriteTitle != null)
		{
			// Only the player's own row swaps to the highlight sprites; other rows keep the
			// prefab's sprites.
			if(isMyRank)
			{
				spriteTitle.spriteName = "Rank_Line2";
				spriteBG.spriteName = "Rank_Line3";
			}
		}
		
		if (labelRank != null)
		{
			labelRank.text = rank.rank.ToString();
		}
		
		if (labelName != null)
		{
			labelName.text = rank.nickname;
		}
		
		if (labelWave != null)
		{
			// counts goes into the Wave label and hits into the Kill label.
			labelWave.text = rank.counts.ToString();
		}
		
		if (labelKill != null)
		{
			labelKill.text = rank.hits.ToString();
		}
	}
}
