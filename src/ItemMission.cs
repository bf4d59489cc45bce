using UnityEngine;

/// <summary>
/// One mission row: title, the current stage's goal, progress, up to REWARD_COUNT rewards, and Get
/// (claim a finished stage) or Go (go where the mission is played). Once every stage is done it
/// shows the done mark instead of the buttons.
/// </summary>
public class ItemMission : ItemBasic
{
	private const int REWARD_COUNT = 2;

	private const string LABEL_TITLE = "Label_Title";
	private const string LABEL_INFO = "Label_Info";
	private const string LABEL_PROGRESS = "Label_Progress";
	private const string REWARDS = "Rewards";
	private const string BUTTON_GET = "Button_Get";
	private const string BUTTON_GO = "Button_Go";
	private const string SPRITE_DONE = "Sprite_Done";

	private UILabel labelTitle;
	private UILabel labelInfo;
	private UILabel labelProgress;
	private ItemMissionIcon[] rewards = new ItemMissionIcon[REWARD_COUNT];
	private GameObject buttonGet;
	private GameObject buttonGo;
	private GameObject spriteDone;

	private Mission mission;

	public override void DoInit()
	{
		base.DoInit();
		labelTitle = GameTools.GetComponent<UILabel>(gameObject, LABEL_TITLE);
		labelInfo = GameTools.GetComponent<UILabel>(gameObject, LABEL_INFO);
		labelProgress = GameTools.GetComponent<UILabel>(gameObject, LABEL_PROGRESS);
		GameObject rewardParent = GameTools.GetGameObject(gameObject, REWARDS);
		for (int i = 0; i < REWARD_COUNT; i++)
		{
			rewards[i] = (ItemMissionIcon)UIManager.GetInstance().LoadItem(GameConst.ITEM_MISSION_ICON, rewardParent);
			rewards[i].name = GameTools.IndexToName(i);
		}
		buttonGet = GameTools.GetGameObject(gameObject, BUTTON_GET);
		buttonGo = GameTools.GetGameObject(gameObject, BUTTON_GO);
		spriteDone = GameTools.GetGameObject(gameObject, SPRITE_DONE);
		GameTools.SetButton(gameObject, BUTTON_GET, OnButtonGet);
		GameTools.SetButton(gameObject, BUTTON_GO, OnButtonGo);
	}

	public void Init(Mission mission)
	{
		this.mission = mission;
		// Named after the mission so each row has its own path.
		name = GameTools.IndexToName(mission.index);
		bool isAllDone = mission.step >= mission.finishStep;
		bool isToday = mission.mode == MissionMode.Today;

		SetLabel(labelTitle, mission.title);
		if (isToday)
		{
			string[] infos = GameConst.missionInfo[mission.index];
			SetLabel(labelInfo, infos[Mathf.Min(mission.step, infos.Length - 1)]);
		}
		else
		{
			SetLabel(labelInfo, mission.info);
		}

		// Stage targets are only tabled for daily missions.
		bool showProgress = isToday && !isAllDone;
		SetActive(labelProgress, showProgress);
		if (showProgress)
		{
			SetLabel(labelProgress, Mathf.Min(mission.count, MissionManager.GetTargetCount(mission)) + "/" + MissionManager.GetTargetCount(mission));
		}

		for (int i = 0; i < REWARD_COUNT; i++)
		{
			bool hasReward = i < mission.rewards.Count;
			rewards[i].gameObject.SetActive(hasReward);
			if (hasReward)
			{
				rewards[i].Init(mission.rewards[i]);
			}
		}

		buttonGet.SetActive(!isAllDone && mission.isFinish);
		buttonGo.SetActive(!isAllDone && !mission.isFinish);
		spriteDone.SetActive(isAllDone);
	}

	private void OnButtonGet()
	{
		if (mission.isFinish)
		{
			UIManager.PlaySound(GameConst.SOUND_UI_MISSION_COMPLETE);
			MissionManager.Finished(mission);
		}
	}

	private void OnButtonGo()
	{
		MissionManager.Go(mission);
	}
}
