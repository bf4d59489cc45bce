using UnityEngine;

/// <summary>
/// Runs the tutorial: the step number is kept in the profile (100 once the guide is done). A talk
/// shows once the code has continued its step and the player is where it belongs; a highlight
/// shows while the widget it points at is on screen (once continued, for a step that waits for the
/// code). The player's action that the step asks for marks it done and moves to the next one
/// (GuideStep holds the steps).
/// </summary>
public class GuideManager : MonoBehaviour
{
	private const string PANEL_GUIDE = "Panel_Guide";
	private const float LOCK_TIME = 0.5f;		// a new highlight holds taps this long

	/// <summary>
	/// The weapons that the guide lends are the weapon offer's (SaleManager): its rifle and its
	/// sniper rifle.
	/// </summary>
	private const int GUIDE_MAIN_WEAPON = (int)WeaponType.Weapon4_SiShen;
	private const int GUIDE_DEPUTY_WEAPON = (int)WeaponType.Weapon22_ShenSheShou;

	private static GuideManager instance;
	private static bool isGuiding;

	private PanelGuide panelGuide;
	private UISprite pointTarget;
	private Component shown;			// the talk or the try-weapon part of the current step
	private bool isHolding;
	private bool isContinued;

	void Awake()
	{
		instance = this;
		isGuiding = false;
		// A step saved inside a level begins that level's part again (its first step sets the guns up).
		SystemManager.GetPlayerData().guideStep = GuideStep.GetLevelStart(GetStep());
	}

	void Update()
	{
		if (UIManager.GetInstance() == null)
		{
			return;
		}
		// A level left while a step held it lets go.
		if (isHolding && shown == null && pointTarget == null)
		{
			Hide();
		}
		GuideStep step = GuideStep.Find(GetStep());
		if (step != null && step.target == null)
		{
			if (isContinued && shown == null)
			{
				ShowTalk(step);
			}
			return;
		}
		UISprite target = step != null && (isContinued || !step.isWaiting) ? step.GetPointTarget() : null;
		if (target == pointTarget && (target == null || panelGuide != null))
		{
			return;
		}
		Hide();
		if (target != null)
		{
			pointTarget = target;
			Hold(step);
			panelGuide = GetPanelGuide(step);
			panelGuide.ShowPoint(target, step.text, step.panel != null ? FingerType.Position : FingerType.Scale);
			panelGuide.ShowLock(LOCK_TIME);
			UIButton button = target.GetComponent<UIButton>();
			if (button != null)
			{
				EventDelegate.Add(button.onClick, OnTouchTarget);
			}
		}
	}

	public static int GetStep()
	{
		return SystemManager.GetPlayerData().guideStep;
	}

	public static bool IsInStep(int step)
	{
		return GetStep() == step;
	}

	public static bool IsGuiding()
	{
		return isGuiding;
	}

	/// <summary>
	/// Shows the current step after the delay.
	/// </summary>
	public static void StepContinue(float delay = 0f)
	{
		instance.Invoke("ShowStep", delay);
	}

	/// <summary>
	/// Ends the current step and, after the delay, shows the next one unless the code continues it.
	/// </summary>
	public static void StepDone(float delay = 0f)
	{
		GuideStep step = GuideStep.Get(GetStep());
		if (step != null && step.onDone != null)
		{
			step.onDone();
		}
		isGuiding = false;
		instance.isContinued = false;
		instance.Hide();
		SystemManager.GetPlayerData().guideStep = GuideStep.GetNext(GetStep());
		SystemManager.UpdatePlayerData();
		GuideStep next = GuideStep.Get(GetStep());
		if (next == null || !next.isWaiting)
		{
			StepContinue(delay);
		}
	}

	private void ShowStep()
	{
		isContinued = true;
	}

	/// <summary>
	/// A talk, or the try-weapon part with its line.
	/// </summary>
	private void ShowTalk(GuideStep step)
	{
		Hold(step);
		if (step.isTryWeapon)
		{
			panelGuide = GetPanelGuide(step);
			panelGuide.ShowTalk(step.text);
			panelGuide.ShowTryWeapon();
			shown = panelGuide;
		}
		else
		{
			shown = UIManager.ShowTalk(step.text, OnTalkFinish);
		}
	}

	/// <summary>
	/// In a level a step pauses the game and holds the aim until the player does what it asks.
	/// </summary>
	private void Hold(GuideStep step)
	{
		if (step.panel == null)
		{
			isGuiding = true;
			isHolding = true;
			GameTools.GamePause(true);
		}
	}

	private void Hide()
	{
		if (isHolding)
		{
			isHolding = false;
			isGuiding = false;
			GameTools.GamePause(false);
		}
		if (panelGuide != null)
		{
			panelGuide.Hide();
		}
		pointTarget = null;
		shown = null;
	}

	private void OnTalkFinish()
	{
		StepDone();
	}

	/// <summary>
	/// Steps that no code ends are done by the tap on the widget they point at.
	/// </summary>
	private void OnTouchTarget()
	{
		GuideStep step = GuideStep.Get(GetStep());
		if (step != null && step.isTapDone && pointTarget != null && UIButton.current.gameObject == pointTarget.gameObject)
		{
			StepDone();
		}
	}

	/// <summary>
	/// The overlay lies on the effects layer of the menu or of the level, where the step is.
	/// </summary>
	private static PanelGuide GetPanelGuide(GuideStep step)
	{
		GameObject parent = step.panel != null ? UIManager.panelEffects.gameObject : GameUIManager.panelEffects;
		Transform found = parent.transform.FindChild(PANEL_GUIDE + "(Clone)");
		return found != null ? found.GetComponent<PanelGuide>() : UIManager.GetInstance().LoadObject(PANEL_GUIDE, parent).GetComponent<PanelGuide>();
	}

	public static Equipment GetMainWeaponInGuide()
	{
		return EquipmentManager.GetWeapon(GUIDE_MAIN_WEAPON);
	}

	public static Equipment GetDeputyWeaponInGuide()
	{
		return EquipmentManager.GetWeapon(GUIDE_DEPUTY_WEAPON);
	}

	/// <summary>
	/// The gun that the first level lends beside the player's own, the one that the try maps lend.
	/// </summary>
	public static Equipment GetTryWeapon()
	{
		return TryWeaponManager.GetWeapon();
	}
}
