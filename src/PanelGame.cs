using UnityEngine;

/// <summary>
/// In-level HUD under GameUIManager: time, bullets, HP, crosshair and scope, the cover arrows, and the
/// buttons that send the player's actions to PlayerManager and the battle props to PropManager.
/// </summary>
public class PanelGame : PanelBasic
{
	private const string LABEL_TIME = "Label_Time";
	private const string LABEL_BULLET_COUNT = "Label_BulletCount";
	private const string LABEL_WAVE = "Label_Wave";
	private const string SLIDER_HP = "Slider_HP";
	private const string FRONT_SIGHT = "Sprite_FrontSight";
	private const string FRONT_SIGHT_CIRCLE = "Sprite_FrontSightCircle";
	private const string NO_BULLETS = "Sprite_NoBullets";
	private const string LOCK = "Lock";
	private const string BUTTON_LEFT = "Buttons/Button_Left";
	private const string BUTTON_RIGHT = "Buttons/Button_Right";
	private const string BUTTON_FIRE = "Buttons/Button_Fire";
	private const string BUTTON_RELOAD = "Buttons/Button_Reload";
	private const string BUTTON_SWITCH = "Buttons/Button_Switch";
	private const string BUTTON_SQUAT = "Buttons/Button_Squat";
	private const string BUTTON_SCOPE = "Buttons/Button_Scope";
	private const string BUTTON_GRENADE = "Buttons/Button_Grenade";
	private const string BUTTON_BLOOD = "Buttons/Button_Blood";
	private const string BUTTON_SUPPORT = "Buttons/Button_Support";
	private const int HIT_VIEW_MAX = 3;

	private UILabel labelTime;
	private UILabel labelBulletCount;
	private UILabel labelWave;
	private UISlider sliderHP;
	private GameObject frontSight;
	private GameObject frontSightCircle;
	private Animator frontSightAnimator;
	private GameObject noBullets;
	private GameObject touchLock;
	private GameObject buttonLeft;
	private GameObject buttonRight;
	private GameObject buttonSwitch;
	private GameObject buttonScope;
	private int hitViewCount;
	private ItemKillCount itemKillCount;
	private int killCount;
	private bool isFiring;

	public override void DoInit()
	{
		labelTime = GameTools.GetComponent<UILabel>(gameObject, LABEL_TIME);
		labelBulletCount = GameTools.GetComponent<UILabel>(gameObject, LABEL_BULLET_COUNT);
		labelWave = GameTools.GetComponent<UILabel>(gameObject, LABEL_WAVE);
		sliderHP = GameTools.GetComponent<UISlider>(gameObject, SLIDER_HP);
		frontSight = GameTools.GetGameObject(gameObject, FRONT_SIGHT);
		frontSightCircle = GameTools.GetGameObject(gameObject, FRONT_SIGHT_CIRCLE);
		frontSightAnimator = frontSightCircle.GetComponent<Animator>();
		noBullets = GameTools.GetGameObject(gameObject, NO_BULLETS);
		touchLock = GameTools.GetGameObject(gameObject, LOCK);
		buttonLeft = GameTools.GetGameObject(gameObject, BUTTON_LEFT);
		buttonRight = GameTools.GetGameObject(gameObject, BUTTON_RIGHT);
		buttonSwitch = GameTools.GetGameObject(gameObject, BUTTON_SWITCH);
		buttonScope = GameTools.GetGameObject(gameObject, BUTTON_SCOPE);

		GameTools.SetButton(gameObject, BUTTON_LEFT, OnButtonLeft);
		GameTools.SetButton(gameObject, BUTTON_RIGHT, OnButtonRight);
		GameTools.SetButton(gameObject, BUTTON_FIRE, OnButtonFire);
		UIEventListener.Get(GameTools.GetGameObject(gameObject, BUTTON_FIRE)).onPress = OnPressFire;
		GameTools.SetButton(gameObject, BUTTON_RELOAD, OnButtonReload);
		GameTools.SetButton(gameObject, BUTTON_SWITCH, OnButtonSwitch);
		GameTools.SetButton(gameObject, BUTTON_SQUAT, OnButtonSquat);
		GameTools.SetButton(gameObject, BUTTON_SCOPE, OnButtonScope);
		GameTools.SetButton(gameObject, BUTTON_GRENADE, OnButtonGrenade);
		GameTools.SetButton(gameObject, BUTTON_BLOOD, OnButtonBlood);
		GameTools.SetButton(gameObject, BUTTON_SUPPORT, OnButtonSupport);

		ShowFrontSight(false);
		ShowFrontSightCircle(true);
		ShowNoBullets(false);
		UseTouch(true);
		EnemyManager.onCreateEnemy = UpdateWave;
	}

	/// <summary>
	/// Called once the player's guns exist: the switch button needs a second gun, the scope button a
	/// sniper rifle.
	/// </summary>
	public void InitWeapon()
	{
		GunHandler gunHandler = PlayerManager.GetInstance().GetPlayer().GetGunHandler();
		bool hasSniper = false;
		for (int i = 0; i < gunHandler.useWeapons.Count; i++)
		{
			hasSniper |= gunHandler.useWeapons[i].IsSniper;
		}
		buttonSwitch.SetActive(gunHandler.useWeapons.Count > 1);
		buttonScope.SetActive(hasSniper);
	}

	public void ShowNoBullets(bool isShow)
	{
		noBullets.SetActive(isShow);
	}

	/// <summary>
	/// The scope view; GameConst.isShowScope follows it.
	/// </summary>
	public void ShowFrontSight(bool isShow)
	{
		GameConst.isShowScope = isShow;
		frontSight.SetActive(isShow);
	}

	public void ShowFrontSightCircle(bool isShow)
	{
		frontSightCircle.SetActive(isShow);
	}

	public void FrontSightAnimation(int status)
	{
		if (frontSightAnimator != null)
		{
			frontSightAnimator.SetInteger("Status", status);
		}
	}

	/// <summary>
	/// Shown as minutes and seconds, e.g. 75 gives "01:15".
	/// </summary>
	public void UpdateTime(int time)
	{
		SetLabel(labelTime, (time / 60).ToString("00") + ":" + (time % 60).ToString("00"));
	}

	/// <summary>
	/// After each wave comes, e.g. "Wave 1/2"; in survival, where the waves loop, its number alone.
	/// </summary>
	private void UpdateWave()
	{
		SetLabel(labelWave, GameConst.mapType == MapType.Endless ? "Wave " + (StatisticsManager.GetWaveCount() + 1)
			: "Wave " + GameConst.waveIndex + "/" + EnemyManager.GetInstance().WaveCount);
	}

	/// <summary>
	/// Kills in a row, each within Item_KillCount's time of the last; the best run counts for the
	/// level's multi-kill condition.
	/// </summary>
	public void ShowKill(bool isHeadshot)
	{
		killCount++;
		StatisticsManager.AddKillMaxCount(killCount);
		if (itemKillCount == null)
		{
			itemKillCount = (ItemKillCount)UIManager.GetInstance().LoadItem(GameConst.ITEM_KILL_COUNT, gameObject);
		}
		itemKillCount.Init(killCount, isHeadshot, OnKillCountReset);
	}

	private void OnKillCountReset()
	{
		killCount = 0;
	}

	public void UpdateBulletCount(string text)
	{
		SetLabel(labelBulletCount, text);
	}

	/// <summary>
	/// Receives PlayerManager.onUpdateHP; each hit also splashes a hit view, at most three at a time.
	/// </summary>
	public void UpdateHP(float ratio, bool isHit)
	{
		if (sliderHP != null)
		{
			sliderHP.value = ratio;
		}
		if (isHit && hitViewCount < HIT_VIEW_MAX)
		{
			hitViewCount++;
			ItemHitView hitView = (ItemHitView)UIManager.GetInstance().LoadItem(GameConst.ITEM_HITVIEW, GameUIManager.panelEffects);
			hitView.Init(OnHitViewEnd);
		}
	}

	private void OnHitViewEnd()
	{
		hitViewCount--;
	}

	public void ShowArrows(bool isShowLeft, bool isShowRight)
	{
		buttonLeft.SetActive(isShowLeft);
		buttonRight.SetActive(isShowRight);
	}

	/// <summary>
	/// While touch is off a full-screen lock takes the taps, so no button reaches the player.
	/// </summary>
	public void UseTouch(bool isTouch)
	{
		touchLock.SetActive(!isTouch);
	}

	private void OnButtonLeft()
	{
		PlayerManager.GetInstance().Move(true);
	}

	private void OnButtonRight()
	{
		PlayerManager.GetInstance().Move(false);
	}

	/// <summary>
	/// One tap fires one round; from cover the first tap only stands the player up (PlayerManager.Shoot).
	/// </summary>
	private void OnButtonFire()
	{
		PlayerManager.GetInstance().Shoot();
		PlayerManager.GetInstance().StopShoot();
	}

	/// <summary>
	/// Held down, the fire button shoots at the gun's rate (PlayerManager.Shoot each frame); released,
	/// it stops.
	/// </summary>
	private void OnPressFire(GameObject button, bool isPressed)
	{
		isFiring = isPressed;
		if (!isPressed)
		{
			PlayerManager.GetInstance().StopShoot();
		}
	}

	void Update()
	{
		if (isFiring)
		{
			PlayerManager.GetInstance().Shoot();
		}
	}

	private void OnButtonReload()
	{
		PlayerManager.GetInstance().Reload();
	}

	private void OnButtonSwitch()
	{
		PlayerManager.GetInstance().SwitchWeapon();
	}

	private void OnButtonSquat()
	{
		PlayerManager.GetInstance().Squat();
	}

	private void OnButtonScope()
	{
		ShowFrontSight(!GameConst.isShowScope);
		PlayerManager.SetScopeNoise(GameConst.isShowScope);
	}

	/// <summary>
	/// A second tap while the throw is being aimed throws at once.
	/// </summary>
	private void OnButtonGrenade()
	{
		if (PlayerManager.IsGrenadeInvoking())
		{
			PlayerManager.GrenadeNow();
		}
		else
		{
			PropManager.UsePropIngame(PropType.Grenade, null);
		}
	}

	private void OnButtonBlood()
	{
		if (!PlayerManager.IsHPFull())
		{
			PropManager.UsePropIngame(PropType.Blood, null);
		}
	}

	private void OnButtonSupport()
	{
		PropManager.UsePropIngame(PropType.Support, null);
	}
}
