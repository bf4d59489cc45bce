/*
 * Lists the player's experience cards as items in a grid, rebuilt from player data on every show
 * and on each player data update. The accept button returns to the previous panel and advances the
 * guide when it is on the matching step. Two getters expose the first card sprite and the accept
 * button.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PanelExpCards : PanelBasic
{
	public override void DoInit()
	{
		GameTools.SetButton(base.gameObject, "Buttons/Button_Accept", new EventDelegate.Callback(this.OnButtonAccept));
		this.root = base.transform.FindChild("Items/Items").gameObject;
		this.grid = GameTools.GetComponent<UIGrid>(base.gameObject, "Items/Items");
		this.spriteAccept = GameTools.GetComponent<UISprite>(base.gameObject, "Buttons/Button_Accept");
		SystemManager.GetInstance().onUpdatePlayerData += new SystemManager.OnUpdatePlayerData(this.Show);
	}

	public override void DoShow()
	{
		this.Show();
	}

	public override void Back()
	{
		UIManager.GetInstance().BackPanel();
	}

	private void Show()
	{
		// Destroys the old items before rebuilding, so the list never holds cards from an earlier
		// show.
		if (this.itemExpCards.Count > 0)
		{
			for (int i = 0; i < this.itemExpCards.Count; i++)
			{
				UnityEngine.Object.Destroy(this.itemExpCards[i].gameObject);
			}
			this.itemExpCards.Clear();
		}
		List<ExpCard> expCards = SystemManager.GetPlayerData().expCards;
		for (int j = 0; j < expCards.Count; j++)
		{
			ItemExpCard itemExpCard = (ItemExpCard)UIManager.GetInstance().LoadItem("Item_ExpCard", this.root);
			itemExpCard.Init(expCards[j]);
			this.itemExpCards.Add(itemExpCard);
		}
		// The grid is enabled only after all items are parented under root.
		this.grid.enabled = true;
	}

	private void OnButtonAccept()
	{
		UIManager.GetInstance().BackPanel();
		if (GuideManager.GetStep() == GuideStep.ExpCards_First_Button_Accept)
		{
			GuideManager.StepDone(0f);
		}
	}

	public UISprite GetExpCard()
	{
		// Looks up the card by the "(Clone)" name Unity gives instantiated prefabs and caches it
		// after the first lookup.
		if (this.spriteExpCard == null)
		{
			this.spriteExpCard = GameTools.GetComponent<UISprite>(base.gameObject, "Items/Items/Item_ExpCard(Clone)");
		}
		return this.spriteExpCard;
	}

	public UISprite GetButtonAccept()
	{
		return this.spriteAccept;
	}

	private const string BUTTON_ACCEPT = "Buttons/Button_Accept";

	private const string ROOT = "Items/Items";

	private GameObject root;

	private UIGrid grid;

	private UISprite spriteExpCard;

	private UISprite spriteAccept;

	private List<ItemExpCard> itemExpCards = new List<ItemExpCard>();
}
