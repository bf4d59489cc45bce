/*
 * Loading panel between scenes: LoadStart resets the progress state, shows PK player and opponent
 * info or the general info, and starts loading the level named by LoadingManager. Update paces the
 * shown percentage like the start-up screen and, once both values reach 1, asks LoadingManager to
 * hide the loading panel.
 */
using UnityEngine;
using System.Collections;

public class PanelLoading : PanelBasic
{
	UILabel labelProgress;
	GameObject infoGeneral;
	GameObject infoPK;
	ItemPKInfo pkInfoPlayer;
	ItemPKInfo pkInfoOpponent;

	AsyncOperation async = null;
	
	float curProgressValue;
	float realProgressValue;
	bool destroy = false;

	public override void DoInit()
	{
		labelProgress = GameTools.GetComponent<UILabel>(gameObject, "Label_Progress");
		infoGeneral = transform.FindChild("Info_General").gameObject;
		infoPK = transform.FindChild("Info_PK").gameObject;
		pkInfoPlayer = GameTools.GetComponent<ItemPKInfo>(gameObject, "Info_PK/Item_PK_Player");
		pkInfoOpponent = GameTools.GetComponent<ItemPKInfo>(gameObject, "Info_PK/Item_PK_Opponent");
	}

	public void LoadStart()
	{
		// All progress fields are reset so the panel can be reused for each load; DoInit must have
		// run first, since it finds labelProgress.
		curProgressValue = 0;
		realProgressValue = 0;
		labelProgress.text = "";
		async = null;
		destroy = false;

		if (GameConst.mapType == MapType.PK)
		{
			ShowPKInfo();
		}
		else
		{
			ShowGeneral();
		}

		StartCoroutine(StartLoading());
	}

	void ShowPKInfo()
	{
		infoGeneral.SetActive(false);
		infoPK.SetActive(true);
        // Player and opponent data come from PKManager at load start, so they must be set before
        // LoadStart.
        pkInfoPlayer.Init(PKManager.GetPlayerPKData());
        pkInfoOpponent.Init(PKManager.GetOpponentPKData());
	}

	void ShowGeneral()
	{
		infoGeneral.SetActive(true);
		infoPK.SetActive(false);
	}

	public void Update()
	{
		if (async == null || destroy)
		{
			return;
		}
		
		if (!async.isDone)
		{
			realProgressValue = async.progress;
		}
		else
		{
			realProgressValue = 1;
		}
		
		// Same pacing as the start-up screen: 0.01 per frame up to 1, sped up by Lerp once the
		// load is done.
		curProgressValue = Mathf.Min(curProgressValue + 0.01f, 1f);
		
		if (curProgressValue < 1f && async.isDone)
		{
			curProgressValue = Mathf.Lerp(curProgressValue, 1f, curProgressValue);
		}
		
        labelProgress.text = (int)(curProgressValue * 100f) + "%";

		if (curProgressValue >= 1 && realProgressValue >= 1)
		{
			// destroy is set before HideLoading so later frames skip this block even if the panel
			// stays active.
			destroy = true;
			LoadingManager.GetInstance().HideLoading();
		}
	}
	
	IEnumerator StartLoading()
	{
		async = Application.LoadLevelAsync(LoadingManager.GetInstance().GetLevelName());
		yield return async;
	}
}
