/*
 * Shows the end-of-match result panel and grants the rewards for the finished map. Awake looks up
 * every child widget by path, wires the buttons and hides the four pages. Init then picks one page
 * from GameConst.mapType and isWin, and Target, Endless, Win or Lose fills it in and adds coins
 * and other rewards through SystemManager and EquipmentManager; Lose and the endless branch also
 * pause the game. Win schedules the star effects and the level-gift popup with Invoke by method
 * name. Every button goes through BackMain, which unpauses, loads the Main scene and then may open
 * another panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class PanelGameFinish : MonoBehaviour
{
	/// <summary>
	/// Number of reward slots under Win/Items, named Item_Reward0 to Item_Reward5; a missing slot
	/// makes the lookup in Awake throw.
	/// </summary>
	const int REWARD_MAX_COUNT = 6;

	GameObject winPage;
	GameObject losePage;
	GameObject endlessPage;
	GameObject targetPage;
	GameObject loseInfoGeneral;
	GameObject loseInfoPK;

	UILabel labelWinCoin;
	UILabel labelEndlessCoin;
	UILabel labelWaveCount;
	UILabel labelKillCount;
	UILabel labelHeadShotCount;
	UILabel labelTargetCoin;
	UILabel labelFailReason;
	UILabel labelPKWinScore;
	UILabel labelPKWinLevel;
	UILabel labelPKLoseScore;
	UILabel labelPKLoseLevel;
	/// <summary>
	/// Win pairs labels[i], stars[i] and the method ShowWinStar{i} by index, so these arrays and
	/// the three ShowWinStar methods must stay the same size.
	/// </summary>
	UILabel[] labels = new UILabel[3];
	GameObject[] stars = new GameObject[3];

	UIButton buttonAny;
	UIButton buttonTargetAny;
	UIButton buttonConfirm;
	UIButton buttonAgain;
	UIButton buttonEndlessConfirm;
	UIButton buttonEndlessAgain;

	/// <summary>
	/// Filled in slot order; Win fills slots from index 0, with the exp card first when there is
	/// one.
	/// </summary>
	List<ItemReward> itemRewards = new List<ItemReward>();

	void Awake()
	{
		// Every path here must match the prefab hierarchy, since FindChild returns null for a
		// missing child and the following .gameObject or GetComponent then throws.
		winPage = transform.FindChild("Win").gameObject;
		losePage = transform.FindChild("Lose").gameObject;
		endlessPage = transform.FindChild("Endless").gameObject;
		targetPage = transform.FindChild("Target").gameObject;

		loseInfoGeneral = transform.FindChild("Lose/Info_General").gameObject;
		loseInfoPK = transform.FindChild("Lose/Info_PK").gameObject;

		labelWinCoin = transform.FindChild("Win/Reward/Label_Coin").GetComponent<UILabel>();
		labelEndlessCoin = transform.FindChild("Endless/Reward/Label_Coin").GetComponent<UILabel>();
		labelTargetCoin = transform.FindChild("Target/Reward/Label_Coin").GetComponent<UILabel>();
		labelWaveCount = transform.FindChild("Endless/Condition/Label_WaveCount").GetComponent<UILabel>();
		labelKillCount = transform.FindChild("Endless/Condition/Label_KillCount").GetComponent<UILabel>();
		labelHeadShotCount = transform.FindChild("Endless/Condition/Label_HeadShot").GetComponent<UILabel>();
		labelFailReason = transform.FindChild("Lose/Info_General/Label_Desc").GetComponent<UILabel>();
		labelPKWinLevel = transform.FindChild("Win/PK/Label_Level").GetComponent<UILabel>();
		labelPKWinScore = transform.FindChild("Win/PK/Label_Score").GetComponent<UILabel>();
		labelPKLoseLevel = transform.FindChild("Lose/Info_PK/Label_Level").GetComponent<UILabel>();
		labelPKLoseScore = transform.FindChild("Lose/Info_PK/Label_Score").GetComponent<UILabel>();
		buttonAny = transform.FindChild("Win/Button_Any").GetComponent<UIButton>();
		buttonTargetAny = transform.FindChild("Target/Button_Any").GetComponent<UIButton>();
		buttonConfirm = transform.FindChild("Lose/Button_Confirm").GetComponent<UIButton>();
		buttonAgain = transform.FindChild("Lose/Button_Again").GetComponent<UIButton>();
		buttonEndlessConfirm = transform.FindChild("Endless/Button_Confirm").GetComponent<UIButton>();
		buttonEndlessAgain = transform.FindChild("Endless/Button_Again").GetComponent<UIButton>();


		for (int i = 0; i < REWARD_MAX_COUNT; i++)
		{
			itemRewards.Add(transform.FindChild("Win/Items/Item_Reward" + i).GetComponent<ItemReward>());
		}

		for (int i = 0; i < labels.Length; i++)
		{
			labels[i] = transform.FindChild("Win/Condition/Label_Condition" + i).GetComponent<UILabel>();
		}

		for (int i = 0; i < stars.Length; i++)
		{
			stars[i] = transform.FindChild("Win/Effects/Star" + i).gameObject;
		}

		// Win and Target share OnButtonAny, and Lose and Endless share Confirm and Again, so
		// paired pages act the same.
		EventDelegate.Add(buttonAny.onClick, OnButtonAny);
		EventDelegate.Add(buttonTargetAny.onClick, OnButtonAny);
		EventDelegate.Add(buttonConfirm.onClick, OnButtonConfirm);
		EventDelegate.Add(buttonAgain.onClick, OnButtonAgain);
		EventDelegate.Add(buttonEndlessConfirm.onClick, OnButtonConfirm);
		EventDelegate.Add(buttonEndlessAgain.onClick, OnButtonAgain);
		GameTools.SetButton(gameObject, "Lose/Button_Upgrade", OnButtonUpgrade);
		GameTools.SetButton(gameObject, "Lose/Button_Shop", OnButtonShop);

		// All pages start hidden so only the one Init activates is seen.
		winPage.SetActive(false);
		losePage.SetActive(false);
		endlessPage.SetActive(false);
		targetPage.SetActive(false);

		loseInfoGeneral.SetActive(false);
		loseInfoPK.SetActive(false);
	}

	void OnEnable()
	{
		// Init turns the box off again for every case except a win on a normal, try, sniper or
		// boss map, where ShowLevelGift_Invoke does it later.
		GameUIManager.ShowBox(true);
	}

	/// <summary>
	/// mapType is checked first, so isWin is only read for types other than Target and Endless. For
	/// PK, the result is uploaded after the win or lose page is filled.
	/// </summary>
	public void Init(bool isWin)
	{
		if (GameConst.mapType == MapType.Target)
		{
			GameUIManager.ShowBox(false);
			targetPage.SetActive(true);
			Target();
		}
		else if (GameConst.mapType == MapType.Endless)
		{
			endlessPage.SetActive(true);
			GameUIManager.ShowBox(false);
			Endless();
			GameTools.GamePause(true);
		}
		else
		{
			if (isWin)
			{
				Win();
			}
			else
			{
				Lose();
			}

			if (GameConst.mapType == MapType.PK)
			{
				Messager.GetInstance().UploadPKResult(isWin);
			}
		}
	}

	void Target()
	{
		// Target runs pay only the coins picked up during play and, unlike Endless and Lose, do
		// not pause the game.
		labelTargetCoin.text = StatisticsManager.GetCoinCount().ToString();
		SystemManager.AddCoin(StatisticsManager.GetCoinCount());
	}

	void Win()
	{
		winPage.SetActive(true);

		// Condition labels and the PK info group are hidden first and shown again only for the map
		// types that use them.
		for (int i = 0; i < labels.Length; i++)
		{
			labels[i].gameObject.SetActive(false);
		}

		labelPKWinLevel.transform.parent.gameObject.SetActive(false);

		// Running delay for the star effects; each met condition adds 0.5 s, so the stars appear
		// one after another.
		float invokeTime = 0;

		if (GameConst.mapType == MapType.NormalMap ||
			GameConst.mapType == MapType.Try ||
			GameConst.mapType == MapType.Sniper ||
			GameConst.mapType == MapType.Boss)
		{
			// Both arrays are read up to labels.Length, so each needs at least three entries.
			bool[] isConditionOk = StatisticsManager.GetPassLevelConditions(true);

			string[] conditionInfo = StatisticsManager.GetPassLevelConditionInfo();

			for (int i = 0; i < labels.Length; i++)
			{
				labels[i].gameObject.SetActive(true);

				labels[i].text = conditionInfo[i];

				labels[i].color = isConditionOk[i] ? GameConst.COLOR_CONDITION_OK : GameConst.COLOR_CONDITION_FAIL;

				// Example: met, failed, met schedules ShowWinStar0 at 0.5 s and ShowWinStar2 at
				// 1.0 s; the method name is built from the index.
				if (isConditionOk[i])
				{
					invokeTime += 0.5f;
					Invoke("ShowWinStar" + i, invokeTime);
				}
			}
		}

		// Level reward coins plus coins picked up in play, e.g. 100 + 35 shows and adds 135.
		int totalCoin = StatisticsManager.GetCoinRewards() + StatisticsManager.GetCoinCount();
		labelWinCoin.text = totalCoin.ToString();
		// The coin group's position depends on the layout: PK wins hide the item slots further
		// down and use another spot.
		labelWinCoin.transform.parent.localPosition = GameConst.mapType == MapType.PK ? new Vector3(70, -95, 0) : new Vector3(-360, -10, 0);
		SystemManager.AddCoin(totalCoin);

		// 奖励 Exp卡
		int expCount = 0;
		// Records whether slot 0 was taken by the exp card, so the part reward moves one slot to
		// the right.
		bool showExp = false;

		if (GameConst.mapType == MapType.NormalMap ||
			GameConst.mapType == MapType.Try ||
			GameConst.mapType == MapType.Sniper ||
			GameConst.mapType == MapType.Boss)
		{
			ExpCardType expCardType = LevelRewardConst.GetLevelReward(GameConst.currentMap).expCard.type;

			expCount = LevelRewardConst.GetLevelReward(GameConst.currentMap).expCard.count;

			// The exp card is shown and granted only when the level reward has a positive count.
			if (expCount > 0)
			{
				itemRewards[0].Init("Exp", expCount);
				EquipmentManager.AddExpCard(expCardType, expCount);
			}

			showExp = expCount > 0;
		}

		// 奖励 零件
		UpgradePart[] currentRewardParts = null;

		if (GameConst.mapType == MapType.NormalMap ||
			GameConst.mapType == MapType.Try ||
			GameConst.mapType == MapType.Sniper ||
			GameConst.mapType == MapType.Boss)
		{
			UpgradePart part = LevelRewardConst.GetLevelReward(GameConst.currentMap).part;

			// A new part with the level reward's type, quality and location and a count of 1; its
			// icon name is Part_{type}_{quality}_{location}.
			UpgradePart newPart = EquipmentManager.NewPart(part.type, part.quality, part.location, 1);

			itemRewards[showExp ? 1 : 0].Init("Part_" + newPart.type + "_" + newPart.quality + "_" + newPart.location, newPart.count);
			EquipmentManager.AddPart(newPart);

		}

		// 奖励 宝石
		if (GameConst.mapType == MapType.NormalMap ||
			GameConst.mapType == MapType.Try ||
			GameConst.mapType == MapType.Sniper ||
			GameConst.mapType == MapType.Boss)
		{
			// Stars only go up: starCount is raised when this run met more conditions than stored,
			// and gems are paid only on the run that first reaches all three, e.g. a stored 3
			// means a later 3-star run pays no gems.
			if (StatisticsManager.GetPassLevelConditionCount() > GameConst.currentMap.starCount)
			{
				GameConst.currentMap.starCount = StatisticsManager.GetPassLevelConditionCount();

				if (StatisticsManager.GetPassLevelConditionCount() == 3)
				{
					int gem = LevelRewardConst.GetLevelReward(GameConst.currentMap).gem;

					if (gem > 0)
					{
						itemRewards[(currentRewardParts == null ? 0 : currentRewardParts.Length) + (showExp ? 1 : 0)].Init("Item_Gem", gem);
						SystemManager.AddGem(gem);
					}
				}
			}

			GameConst.currentMap.isPass = true;
			// The next map of this difficulty opens with the pass.
			if (GameConst.currentMap.index + 1 < GameConst.MAP_LEVEL_COUNT)
			{
				// maps is indexed [map index][difficulty]; the bound check stops the last map from
				// reaching past the table.
				SystemManager.GetPlayerData().maps[GameConst.currentMap.index + 1][(int)GameConst.currentMap.difficulty].isOpen = true;
			}
			// So does this map one difficulty up, which Message_MapOpen tells once.
			if (GameConst.currentMap.difficulty != MapDifficulty.Elite)
			{
				// Difficulty plus one selects the next level up; Elite is excluded above, so it is
				// treated as the top.
				Map harder = SystemManager.GetPlayerData().maps[GameConst.currentMap.index][(int)GameConst.currentMap.difficulty + 1];
				if (!harder.isOpen)
				{
					harder.isOpen = true;
					UIManager.ShowMessageMapOpen(harder);
				}
			}
			// All pass and unlock changes are made in place on the player's map table before this
			// call.
			SystemManager.UpdateMapData();

			// The gift popup comes 1 s after the last star, e.g. two met conditions give 1.0 + 1 =
			// 2.0 s.
			Invoke("ShowLevelGift_Invoke", invokeTime + 1f);
		}
		else
		{
			// Map types without stars or a level gift drop the box at once.
			GameUIManager.ShowBox(false);
		}

		if (GameConst.mapType == MapType.PK)
		{
			for (int i = 0; i < REWARD_MAX_COUNT; i++)
			{
				transform.FindChild("Win/Items/Item_Reward" + i).gameObject.SetActive(false);
			}

			labelPKWinLevel.transform.parent.gameObject.SetActive(true);
			// Current points followed by a green plus and the gain; [73c30f]…[-] is NGUI label
			// colour markup.
			labelPKWinScore.text = GameConst.pkRank.point + "[73c30f]+[-]" + PKManager.GetPKResultScore(true); ;
			labelPKWinLevel.text = PKManager.GetPKGrouplName(GameConst.pkRank.point);

			SystemManager.CheckPKWinCount();
		}

		// Runs for every win type, after all reward and map changes above.
		SystemManager.UpdatePlayerData();
	}

	/// <summary>
	/// Called only by name through Invoke from Win, as are the next two.
	/// </summary>
	void ShowWinStar0()
	{
		stars[0].SetActive(true);
	}

	void ShowWinStar1()
	{
		stars[1].SetActive(true);
	}

	void ShowWinStar2()
	{
		stars[2].SetActive(true);
	}

	/// <summary>
	/// Scheduled by Win for normal, try, sniper and boss maps; in a try map it first advances
	/// TryWeaponManager.
	/// </summary>
	void ShowLevelGift_Invoke()
    {
        if (TryWeaponManager.IsInTryMap())
        {
            TryWeaponManager.StepDone();
        }

		GameUIManager.ShowBox(false);
		UIManager.ShowLevelGift();
	}

	void Lose()
	{
		GameUIManager.ShowBox(false);
		losePage.SetActive(true);

		if (GameConst.mapType == MapType.PK)
		{
			loseInfoPK.SetActive(true);

			int score = PKManager.GetPKResultScore(false);
			// A negative change is shown as a red minus and its absolute value, e.g. points 1200
			// and score -15 show 1200 then red -15; zero or positive changes show the points
			// alone.
			labelPKLoseScore.text = GameConst.pkRank.point + (score < 0 ? "[d20a14]-[-]" + (-score) : string.Empty);
			labelPKLoseLevel.text = PKManager.GetPKGrouplName(GameConst.pkRank.point);
		}
		else if (GameConst.mapType == MapType.Sniper)
		{
			loseInfoGeneral.SetActive(true);

			labelFailReason.text = "Failed to destroy all targets";
		}
		else
		{
			loseInfoGeneral.SetActive(true);

			labelFailReason.text = "Player death";
		}

		// The pause stays until a button leads back through BackMain.
		GameTools.GamePause(true);
	}

	void Endless()
	{
		// Endless runs pay collected coins, show the run totals, report kills to missions and
		// upload the wave and kill counts; Init pauses afterwards.
		SystemManager.AddCoin(StatisticsManager.GetCoinCount());
		labelWaveCount.text = StatisticsManager.GetWaveCount().ToString();
		labelEndlessCoin.text = StatisticsManager.GetCoinCount().ToString();
		labelKillCount.text = StatisticsManager.GetEnemyCount().ToString();
		labelHeadShotCount.text = StatisticsManager.GetHeadShotCount().ToString();

		MissionManager.Check(MissionType.KillEnemy, StatisticsManager.GetEnemyCount());

		Messager.GetInstance().UploadPoint(StatisticsManager.GetWaveCount(), StatisticsManager.GetEnemyCount());
	}

	void OnButtonAny()
	{
		BackMain();

        // Set after BackMain; star-based map types then return to the map panel and all other
        // types to the ready panel.
        GameConst.isUpdateMap = true;

		if (GameConst.mapType == MapType.NormalMap ||
			GameConst.mapType == MapType.Try ||
			GameConst.mapType == MapType.Sniper ||
			GameConst.mapType == MapType.Boss)
		{
			UIManager.GetInstance().ShowPanel("Panel_Map");
		}
		else
		{
			UIManager.GetInstance().ShowPanel("Panel_Ready");
		}
	}

	void OnButtonConfirm()
	{
		BackMain();
		UIManager.GetInstance().ShowPanel("Panel_Main");
	}

	void OnButtonAgain()
	{
		// Only returns to Main and opens no panel.
		BackMain();
	}

	void OnButtonUpgrade()
	{
		BackMain();
		UIManager.GetInstance().ShowPanel("Panel_UpgradeLevel");
	}

	void OnButtonShop()
	{
		BackMain();
		UIManager.GetInstance().ShowPanel("Panel_Shop");
	}

	void BackMain()
	{
		// Lifts the pause set by Lose or the endless branch before the scene load starts; the
		// equipment unlock check runs after the load call.
		GameTools.GamePause(false);
		SystemManager.LoadScene("Main", true);
		EquipmentManager.CheckEquipmentUnlock();
	}

	public UISprite GetButtonAgain()
	{
		// Gives other code the sprite of the Lose page's Again button.
		return buttonAgain.GetComponent<UISprite>();
	}
}
