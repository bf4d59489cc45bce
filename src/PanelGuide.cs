/*
 * Drives the tutorial overlay: a talk box, a highlight that frames a target widget with a finger,
 * a bubble box, a gift page, a try-weapon page, a background and a lock cover. Awake finds each
 * part by path and wires the touches, the Show methods turn single parts on, and Hide turns most
 * parts off and destroys the finger. Touching the talk box, gift or try-weapon page ends the
 * current step through GuideManager.StepDone, but a touch while text is still typing only finishes
 * the typing.
 */
using UnityEngine;

public class PanelGuide : MonoBehaviour
{
	const string TALK_PARENT = "Talk";	// 谈话框
	const string TALK_TEXT = "Label_Text";

	/// <summary>
	/// One shading sprite per side of the highlight, found as Point/Sprite_Bg0 to Sprite_Bg3.
	/// </summary>
	const int POINT_MAX = 4;
	const string POINT_PARENT = "Point";	// 添加引导背景
	const string POINT_BG = "Point/Sprite_Bg";
	const string POINT_MARK = "Point/Sprite_Mark";
	const string POINT_TEXT = "Label_Text";
	const string BOX = "Box";			// 气泡框
	const string GIFT = "Gift";
	const string BG = "BG";
	const string TRY_WEAPON = "TryWeapon";	// 试用武器

	UISprite[] pointsBg = new UISprite[POINT_MAX];
	const string POINT_BOX = "Point/Sprite_Box";	// 壳子
	const string LOCK = "Lock";		// 遮挡箭头

	GameObject talkParent;
	UILabel labelText;					// 谈话内容
	TypewriterEffect labelTextTypewriterEffect;	// 谈话框打字机效果

	GameObject pointParent;				// 添加引导背景
	GameObject pointBG;					// 引导背景
	ItemFinger itemFinger;
	UISprite spriteMark;					// 引导目标标记用方框
	UILabel  labelPoint;
	TypewriterEffect labelPointTypewriterEffect;
	Collider pointParentBoxCollider;			// 添加引导底图BoxCollider
	GameObject boxParent;					// 气泡框
	GameObject giftParent;
	GameObject BGParent;
	GameObject tryWeaponParent;
	TweenAlpha tweenPoint;				// 壳子TweenAlpha
	GameObject lockParent;				// 遮挡箭头

	void Awake()
	{
		talkParent = transform.FindChild(TALK_PARENT).gameObject;
		labelText = GameTools.GetComponent<UILabel>(talkParent, TALK_TEXT);
		labelTextTypewriterEffect = GameTools.GetComponent<TypewriterEffect>(talkParent, TALK_TEXT);
		GameTools.SetButton(gameObject, TALK_PARENT, OnTouchTalk);

		pointParent = transform.FindChild(POINT_PARENT).gameObject;
		pointParentBoxCollider = pointParent.collider;
		pointBG = transform.FindChild(POINT_BG).gameObject;
		for (int i = 0; i < POINT_MAX; ++i)
		{
			pointsBg[i] = GameTools.GetComponent<UISprite>(gameObject, POINT_BG + i);
		}
		spriteMark = GameTools.GetComponent<UISprite>(gameObject, POINT_MARK);
		// The point label is found under Point by the same child name as the talk text.
		labelPoint = GameTools.GetComponent<UILabel>(pointParent, TALK_TEXT);
		labelPointTypewriterEffect = GameTools.GetComponent<TypewriterEffect>(pointParent, TALK_TEXT);
		EventDelegate.Add(labelPointTypewriterEffect.onFinished, onPointTypewriteEffectEnd);
		GameTools.SetButton(gameObject, POINT_PARENT, OnTouchPoint);

		boxParent = transform.FindChild(BOX).gameObject;
		BGParent = transform.FindChild(BG).gameObject;
		tweenPoint = GameTools.GetComponent<TweenAlpha>(gameObject, POINT_BOX);

		//礼物
		giftParent = transform.FindChild(GIFT).gameObject;
		GameTools.SetButton(gameObject, GIFT + "/Button_Any", OnTouchGift);

		//试用武器
		tryWeaponParent = transform.FindChild(TRY_WEAPON).gameObject;
		GameTools.SetButton(gameObject, TRY_WEAPON, OnTouchTryWeapon);

		// 遮挡箭头
		lockParent = transform.FindChild(LOCK).gameObject;
	}

	/// <summary>
	/// Point's collider, which ShowPoint enables only for non-empty text, is turned off once that
	/// text has finished typing.
	/// </summary>
	void onPointTypewriteEffectEnd()
	{
		pointParentBoxCollider.enabled = false;
	}

	public void ShowTalk(string text)
	{
		talkParent.SetActive(true);
		labelText.text = text;
		labelTextTypewriterEffect.ResetToBeginning();
	}

	public void ShowTryWeapon()
	{
		tryWeaponParent.SetActive(true);
	}

	public void ShowPoint(UISprite target, string text, FingerType type)
	{
		pointParent.SetActive(true);
		labelPoint.text = text;
		labelPointTypewriterEffect.ResetToBeginning();
		// Empty text leaves both the dark background and the blocking collider off.
		pointBG.SetActive(text != string.Empty);
		pointParentBoxCollider.enabled = text != string.Empty;
		
		// The target's local position is used as is, so it only lines up when the target's parent
		// shares this overlay's coordinate space.
		Vector3 pos = target.transform.localPosition;
		float targetHalfWidth = target.width / 2f;
		float targetHalfHeight = target.height / 2f;

		// The side sprites sit at the target's half size from its centre, e.g. a 100×60 target at
		// (0,0) puts sprite 0 at (50.5, 30) and sprite 2 at (-50.5, -30).
		pointsBg[0].transform.localPosition = pos + new Vector3(targetHalfWidth + 0.5f, targetHalfHeight, 0);
		pointsBg[1].transform.localPosition = pos + new Vector3(targetHalfWidth, -targetHalfHeight - 0.5f, 0);
		pointsBg[2].transform.localPosition = pos + new Vector3(-targetHalfWidth - 0.5f, -targetHalfHeight, 0);
		pointsBg[3].transform.localPosition = pos + new Vector3(-targetHalfWidth, targetHalfHeight + 0.5f, 0);
		
		for (int i = 0; i < pointsBg.Length; ++i)
		{
			// Position fingers get a visible shade (alpha 0xb4) and a green mark; other types get
			// an alpha of 1/255, which is almost invisible.
			pointsBg[i].color = (type == FingerType.Position) ? new Color(0, 0, 0, 0xb4 / 255f) : new Color(0, 0, 0, 1 / 255f);
		}

		spriteMark.transform.localPosition = pos;
		spriteMark.SetDimensions(target.width + 25, target.height + 25);
		spriteMark.color = (type == FingerType.Position) ? new Color(0, 1, 0, 0xb4 / 255f) : new Color(0, 0, 0, 1 / 255f);
		TweenScale tweenScale = spriteMark.GetComponent<TweenScale>();
		tweenScale.ResetToBeginning();
		tweenScale.PlayForward();

		// The finger is created only when none exists, so later calls keep the first finger type;
		// Unity reports a destroyed object as null, so after Hide the next call loads a new one.
		if (itemFinger == null)
		{
			switch (type)
			{
			case FingerType.Position:
				itemFinger = (ItemFinger)UIManager.GetInstance().LoadItem("Item_Finger(Position)", pointParent);
				break;
			case FingerType.Scale:
				itemFinger = (ItemFinger)UIManager.GetInstance().LoadItem("Item_Finger(Scale)", pointParent);
				break;
			}
		}
		if (itemFinger != null)
		{
			itemFinger.transform.localPosition = pos;
		}

		if (type != FingerType.Position)
		{
			tweenPoint.gameObject.SetActive(true);
			tweenPoint.ResetToBeginning();
			tweenPoint.PlayForward();
		}
		else
		{
			tweenPoint.gameObject.SetActive(false);
		}
	}

	public void ShowBox()
	{
		boxParent.SetActive(true);
	}

	public void ShowLock(float time)
	{
		lockParent.SetActive(true);
		// Any pending auto-hide is cancelled first; a positive time schedules a new one, and zero
		// or less keeps the lock until HideLock.
		CancelInvoke("HideLock_Invoke");
		
		if (time > 0)
		{
			Invoke("HideLock_Invoke", time);
		}
	}

	public void HideLock()
	{
		lockParent.SetActive(false);
	}

	void HideLock_Invoke()
	{
		lockParent.SetActive(false);
	}

	public void HideBox()
	{
		boxParent.SetActive(false);
	}

	public void ShowBG(bool isShow)
	{
		BGParent.SetActive(isShow);
	}

	public void ShowGift()
	{
		giftParent.SetActive(true);
	}

	public void Hide()
	{
		talkParent.SetActive(false);
		pointParent.SetActive(false);
		boxParent.SetActive(false);
		giftParent.SetActive(false);
		tryWeaponParent.SetActive(false);

		if (itemFinger != null)
		{
			Destroy(itemFinger.gameObject);
		}
	}
	
	void OnTouchTalk()
	{
		// The first touch while typing shows the whole text; the next touch ends the guide step.
		if (labelTextTypewriterEffect.isActive)
		{
			labelTextTypewriterEffect.Finish();
		}
		else
		{
			GuideManager.StepDone();
		}
	}

	void OnTouchPoint()
	{
		// Touches here only finish the typing and never end the step.
		if (labelPointTypewriterEffect.isActive)
		{
			labelPointTypewriterEffect.Finish();
		}
	}

	void OnTouchGift()
	{
		GuideManager.StepDone();
	}

	void OnTouchTryWeapon()
	{
		GuideManager.StepDone();
	}
}
