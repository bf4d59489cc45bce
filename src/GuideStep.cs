using UnityEngine;

/// <summary>
/// A tutorial step and the table of them: the step numbers that the code names. A step shows on a
/// menu panel, or in a campaign level (GameConst.levelID) once its wave has come. It is a talk that
/// a tap moves on, a highlight on the widget that the player must tap (the getter hands it out), or
/// PanelGuide's try-weapon part. After the last step comes 100: the guide is done.
/// </summary>
public class GuideStep
{
	public const int ExpCards_First_Button_Accept = 34;
	public const int DONE = 100;

	public delegate UISprite GetTarget();
	public delegate void OnDone();

	public int step;
	public string panel;			// the menu panel it shows on; null in a level
	public int level;
	public int wave;
	public string text;
	public GetTarget target;		// null for a talk
	public bool isTapDone;			// no code ends it: the tap on its target does
	public bool isTryWeapon;
	public bool isWaiting;			// shows only once the code continues it (GuideManager.StepContinue)
	public OnDone onDone;

	private static readonly GuideStep[] steps = new GuideStep[] {
		Waits(Talk(0, "Panel_Main", "Tap here to start the training")),
		Point(2, "Panel_Main", "Tap Campaign", UIManager.GetModeGeneral),
		Point(3, "Panel_Map", "Tap Play", UIManager.GetMapPlayButton),
		Point(3, "Panel_Ready", "Tap Play", UIManager.GetReadyPlayButton),
		Waits(Talk(4, 1, 0, "Drag to aim at the enemy")),
		Hud(5, 1, 0, "Tap Fire to shoot", "Button_Fire"),
		Waits(Hud(7, 1, 0, "Tap Reload to fill the gun", "Button_Reload")),
		Waits(Hud(8, 1, 2, "Tap Cover to hide from fire", "Button_Squat")),
		TryWeapon(13, 1, "Tap the new gun to try it"),
		Waits(TapDone(Point(15, "Panel_Map", "Tap Play", UIManager.GetMapPlayButton))),
		TapDone(Point(16, "Panel_Ready", "Tap Play", UIManager.GetReadyPlayButton)),
		Waits(Hud(18, 2, 1, "Tap Switch to change guns", "Button_Switch")),
		Waits(Point(29, "Panel_Map", "Tap Back", UIManager.GetButtonBack)),
		Talk(30, "Panel_Main", "Tap here, then upgrade your gun"),	// Back shows Panel_Main before it ends 29: StepDone continues it
		Point(31, "Panel_Main", "Tap Upgrade", UIManager.GetMenuUpgradeLevel),
		Point(32, "Panel_UpgradeLevel", "Tap a card slot", UIManager.GetUpgradeItem),
		Point(33, "Panel_ExpCards", "Tap an exp card", UIManager.GetExpCard),
		Point(34, "Panel_ExpCards", "Tap Accept", UIManager.GetButtonAccept),
		Point(35, "Panel_UpgradeLevel", "Tap Upgrade", UIManager.GetButtonUpgradeLevel),
		Point(38, "Panel_UpgradeLevel", "Tap Back", UIManager.GetButtonBack),
		Point(39, "Panel_Main", "Tap Campaign", UIManager.GetModeGeneral),
		Waits(Talk(40, 3, 1, "Tap Grenade to throw a grenade")),
		Waits(Talk(43, 4, 1, "Tap Scope to aim with the rifle")),
		Waits(Talk(46, 5, 1, "Tap Blood to heal when hurt")),
		Waits(Talk(49, 6, 0, "Tap here: this level lends you a gun")),
		TryWeapon(52, 6, "Tap the lent gun to use it"),
		Waits(Talk(53, "Panel_Map", "Tap here to end the training")),
	};

	private static GuideStep Talk(int step, string panel, string text)
	{
		GuideStep guideStep = new GuideStep();
		guideStep.step = step;
		guideStep.panel = panel;
		guideStep.text = text;
		return guideStep;
	}

	private static GuideStep Talk(int step, int level, int wave, string text)
	{
		GuideStep guideStep = Talk(step, null, text);
		guideStep.level = level;
		guideStep.wave = wave;
		return guideStep;
	}

	private static GuideStep Point(int step, string panel, string text, GetTarget target)
	{
		GuideStep guideStep = Talk(step, panel, text);
		guideStep.target = target;
		return guideStep;
	}

	private static GuideStep TapDone(GuideStep guideStep)
	{
		guideStep.isTapDone = true;
		return guideStep;
	}

	private static GuideStep Waits(GuideStep guideStep)
	{
		guideStep.isWaiting = true;
		return guideStep;
	}

	/// <summary>
	/// A button of the level's HUD.
	/// </summary>
	private static GuideStep Hud(int step, int level, int wave, string text, string button)
	{
		GuideStep guideStep = Talk(step, level, wave, text);
		guideStep.target = () => GameTools.GetComponent<UISprite>(GameUIManager.panelGameParent, "Buttons/" + button);
		return TapDone(guideStep);
	}

	/// <summary>
	/// The tap on the part switches to the gun that the guide lent (GunHandler picks it in this step).
	/// </summary>
	private static GuideStep TryWeapon(int step, int level, string text)
	{
		GuideStep guideStep = Talk(step, level, 0, text);
		guideStep.isTryWeapon = true;
		guideStep.onDone = PlayerManager.SwitchGuideWeapon;
		return guideStep;
	}

	/// <summary>
	/// The step's entry for where the player is now, or null.
	/// </summary>
	public static GuideStep Find(int step)
	{
		foreach (GuideStep guideStep in steps)
		{
			if (guideStep.step == step && guideStep.IsHere())
			{
				return guideStep;
			}
		}
		return null;
	}

	public static GuideStep Get(int step)
	{
		foreach (GuideStep guideStep in steps)
		{
			if (guideStep.step == step)
			{
				return guideStep;
			}
		}
		return null;
	}

	public static int GetNext(int step)
	{
		foreach (GuideStep guideStep in steps)
		{
			if (guideStep.step > step)
			{
				return guideStep.step;
			}
		}
		return DONE;
	}

	/// <summary>
	/// A step inside a level goes back to the first step of that level, where its part begins again.
	/// </summary>
	public static int GetLevelStart(int step)
	{
		GuideStep current = Get(step);
		if (current == null || current.panel != null)
		{
			return step;
		}
		foreach (GuideStep guideStep in steps)
		{
			if (guideStep.level == current.level)
			{
				return guideStep.step;
			}
		}
		return step;
	}

	private bool IsHere()
	{
		if (panel != null)
		{
			UIManager ui = UIManager.GetInstance();
			return ui != null && ui.gameObject.activeSelf && ui.GetCurrentPanel() == panel;
		}
		return GameUIManager.panelEffects != null && GameUIManager.panelEffects.activeInHierarchy
			&& GameConst.levelID == level && GameConst.waveIndex >= wave;
	}

	/// <summary>
	/// The widget to highlight while it is on screen here, else null.
	/// </summary>
	public UISprite GetPointTarget()
	{
		UISprite sprite = target != null && IsHere() ? target() : null;
		return sprite != null && sprite.gameObject.activeInHierarchy ? sprite : null;
	}
}
