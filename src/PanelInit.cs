/*
 * Start-up screen: Show reveals a tap button, and a tap starts loading the Models scene in the
 * background. Update then moves a percentage label each frame until both the shown and the real
 * progress reach 1.
 */
using UnityEngine;
using System.Collections;

public class PanelInit : MonoBehaviour
{
	const string BUTTON_ANY = "Buttons/Button_Any";
	const string LOADING = "Loading";
	const string LOADING_SPRITE = "Loading/Sprite_Loading";
	const string LOADING_LABEL = "Loading/Label_Progress";
	
	GameObject buttonAny;
	GameObject loading;
	UILabel labelProgress;
	
	/// <summary>
	/// Null until the tap; Update does nothing while it is null or once destroy is set.
	/// </summary>
	AsyncOperation async = null;

	float curProgressValue;
	float realProgressValue;
	bool destroy = false;

	void Awake()
	{
		labelProgress = GameTools.GetComponent<UILabel>(gameObject, LOADING_LABEL);
		GameTools.SetButton(gameObject, BUTTON_ANY, OnButtonAny);
		buttonAny = GameTools.GetGameObject(gameObject, BUTTON_ANY);
		loading = GameTools.GetGameObject(gameObject, LOADING);
		
		buttonAny.SetActive(false);
		loading.SetActive(false);

		curProgressValue = 0;
		realProgressValue = 0;

		labelProgress.text = "";

		async = null;
		destroy = false;

		UIManager.SetScreenFull();

	}

	public void Show()
	{
		buttonAny.SetActive(true);
	}

	void OnButtonAny()
	{
		// The button is hidden at once so the load can only be started by one tap.
		buttonAny.gameObject.SetActive(false);
        UmengManager.ButtonEvent(ButtonEventType.Init_Any);
		loading.SetActive(true);
		StartCoroutine(StartLoading());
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

		// The shown progress rises 0.01 per frame up to 1; after loading ends, Lerp by itself
		// speeds it up, e.g. 0.5 becomes 0.75.
		curProgressValue = Mathf.Min(curProgressValue + 0.01f, 1f);

		if (curProgressValue < 1f && async.isDone)
		{
			curProgressValue = Mathf.Lerp(curProgressValue, 1f, curProgressValue);
		}

        labelProgress.text = (int)(curProgressValue * 100f) + "%";

		// destroy only stops further updates; nothing in this class hides the screen.
		if (curProgressValue >= 1 && realProgressValue >= 1)
		{
			destroy = true;
		}
	}

	IEnumerator StartLoading()
	{
		// The field is set before yielding so Update can read progress while the coroutine waits
		// for the load to finish.
		async = Application.LoadLevelAsync("Models");
		yield return async;
	}
}
