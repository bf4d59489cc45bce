/*
 * Acts as the scene's single access point to the player. Awake stores the instance in a static
 * field and finds the player, tank and camera components from fixed child paths; the static
 * helpers and other managers then go through that instance. Most actions branch on
 * GameConst.mapType, sending tank maps to TankController and other maps to PlayerController and
 * its gun handler. The isSquat flag starts true and tracks cover versus standing. Squat flips it
 * and moves the camera and model together, and shooting, grenades, reloads, revival and healing
 * first force it into the state they need. HP and status changes reach the UI through the two
 * delegates.
 */
using UnityEngine;

/// <summary>
/// 玩家类，管理玩家的一切动作
/// </summary>
public class PlayerManager : MonoBehaviour
{
    public delegate void OnUpdateHP(float ratio,bool isHit);                                   // 血量更新委托
    public delegate void OnUpdateStatus(int status);                                    // 状态更新委托

    private PlayerController playerController;                                          // 角色控制类
    private TankController tankController;
    private CameraController cameraController;                                          // 摄像机控制类
    private CameraSoloChecker cameraSolo;                                               // 摄像机补丁类
    /// <summary>
    /// Starts true, so the player begins in cover; Shoot makes the player stand up before any shot
    /// is fired.
    /// </summary>
    private bool isSquat = true;                                                        // 角色是否处于蹲下状态
    private static bool isReloading = false;                                            // 玩家正在换弹

    public OnUpdateHP onUpdateHP;                                                       // 血量更新事件
    /// <summary>
    /// Static, so subscribers stay attached across PlayerManager instances and UpdateStatus reaches
    /// them without an instance.
    /// </summary>
    public static OnUpdateStatus onUpdateStatus;                                        // 状态更新事件

    private bool isDied = false;                                                        // 是否死亡

    /// <summary>
    /// Set in Awake, so the last PlayerManager to wake wins; static members used before any Awake
    /// dereference null and throw.
    /// </summary>
    private static PlayerManager instance;

    public static PlayerManager GetInstance()
    {
        return instance;
    }

    /// <summary>
    /// InitPlayer and InitCamera must both run here before any other member is used, since nearly
    /// every method reads the fields they fill.
    /// </summary>
    private void Awake()
    {
        instance = this;
        InitPlayer();       // 定位角色
        InitCamera();       // 定位摄像机
    }

    private void InitCamera()
    {
        // Paths are relative to this object's transform; if the prefab hierarchy changes,
        // FindChild returns null and the GetComponent call throws.
        cameraController = transform.FindChild("Player/GunHandler/Camera").GetComponent<CameraController>();       // 定位摄像机控制对象
        cameraSolo = transform.FindChild("Player/GunHandler/Camera/PlayerCamera/CameraSoloChecker").GetComponent<CameraSoloChecker>();                  // 定位合目时的监控类
    }

    public Camera GetMyCamera()
    {
        return cameraController.GetPlayerCamera();
    }

    public CameraController GetCameraController()
    {
        return cameraController;
    }

    /// <summary>
    /// Integer division places the point at the screen's centre pixel, e.g. a 1921x1080 screen
    /// gives (960, 540).
    /// </summary>
    public Vector3 CameraCenter()
    {
        // The depth of 0 puts the point on the camera's near side.
        return GetMyCamera().ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, 0));
    }

    public static void CameraSolo(GameObject target)
    {
        instance.cameraSolo.LookTarget(target);                         // 头部做出摇目动作
    }

    private void InitPlayer()
    {
        // Both controllers are looked up on the same Player child; the branching methods choose
        // between them by GameConst.mapType.
        playerController = GameTools.GetComponent<PlayerController>(gameObject, "Player");
        tankController = GameTools.GetComponent<TankController>(gameObject, "Player");
    }

    public PlayerController GetPlayer()
    {
        return playerController;
    }

    public TankController GetTank()
    {
        return tankController;
    }

    public Transform GetBody()
    {
        if (GameConst.mapType == MapType.Tank)
            return GetTank().body.transform;

        return GetPlayer().playerBody.transform;
    }

    public void Stun(float val)
    {
        // Sniper maps ignore stuns entirely; tank maps forward to the tank and all other maps to
        // the infantry controller.
        if (GameConst.mapType == MapType.Tank)
            GetTank().Stun(val);

        else if (GameConst.mapType != MapType.Sniper)
            GetPlayer().Stun(val);
    }

    public Vector3 GetBodyPosition()
    {
        // On tank maps both this and GetPosition return the tank root position; on other maps this
        // uses the body position, GetPosition the controller root.
        if (GameConst.mapType == MapType.Tank)
            return tankController.transform.position;

        return playerController.playerBody.transform.position;
    }

    public Vector3 GetPosition()
    {
        if (GameConst.mapType == MapType.Tank)
            return GetTank().transform.position;

        return playerController.transform.position;
    }

    public static bool IsDied()
    {
        return instance.isDied;
    }

    public static void Invincible()
    {
        instance.playerController.SetFadeoutMaterial(-Time.time, 1, 3);      // 设置无敌材质
    }

    /// <summary>
    /// 状态栏
    /// 1弹药更新
    /// 2隐藏箭头
    /// 3显示箭头
    /// 4临时不能换弹（死亡时）
    /// </summary>
    /// <param name="status"></param>
    public static void UpdateStatus(int status)
    {
        // With no subscriber the status is dropped.
        if (onUpdateStatus != null)
            onUpdateStatus(status);
    }

    public static bool IsCameraMoving()
    {
        return instance.cameraController.IsMoving();
    }

    public static bool IsPlayerMoving()
    {
        return instance.playerController.IsMoving();
    }

	// 开枪
	public void Shoot()
    {
        if (GameConst.mapType == MapType.Tank)
            GetTank().Shoot();

        else
        {
            // The first press while in cover only stands up and does not fire. A later press fires
            // once the camera has reached the shooting position, and presses while the camera is
            // still moving do nothing.
            if (isSquat)            // 如果是蹲着的情况下
                Squat();            // 先站立起来

            else if (cameraController.IsCameraArrived())            // 如果摄像机移动到射击位置
                GetPlayer().GetGunHandler().Shoot();                       // 进行射击
        }
    }

	// 停止射击
	public void StopShoot()
	{
        if (GameConst.mapType == MapType.Tank)
            GetTank().StopShoot();

        else
            GetPlayer().GetGunHandler().StopShoot();
	}

	// 支援技能
    public void Support()
    {
        GetPlayer().GetGunHandler().Support();
    }

	// 换弹
	public void Reload()
	{
		// Does nothing when the magazine is already full.
		if (!GetPlayer().GetGunHandler().IsBulletsFull()) // 如果子弹没满，可进行换弹
			GetPlayer().GetGunHandler().Reload();
	}

    public void ReloadStart()
    {
        // A standing player is sent to cover with isReload true, which is passed through to
        // PlayerController.Squat. A player already in cover plays the reload animation directly.
        if (!isSquat)
            Squat(true);

        else
            GetPlayer().PlayReloadAnimation();
    }

	// 切换枪
	public void SwitchWeapon()
    {
        // The gun switches first; a standing player is then sent back into cover.
        GetPlayer().GetGunHandler().SwitchGun();
		// 如果是站着
		if(!isSquat)
			Squat();
    }

    public static void SwitchGuideWeapon()
    {
        instance.GetPlayer().GetGunHandler().SwitchGun();
    }

	/// <summary>
	/// 蹲下
	/// </summary>
	public void Squat(bool isReload = false)
	{
		// 逆转
		isSquat = !isSquat;
		// 摄像机执行动作
		cameraController.Move(isSquat);
        // Flag, camera and model are updated together, so two calls return everything to the
        // starting state. Leaving cover does not touch the sight UI; only entering cover swaps the
        // scope for the sight circle.
        playerController.Squat(isSquat, isReload);

		// 如果是蹲着
		if (isSquat)
		{
			// 关闭准镜
			GameUIManager.GetPanelGame().ShowFrontSight(false);
			// 显示准圈
			GameUIManager.GetPanelGame().ShowFrontSightCircle(true);
		}
	}

	public void Move(bool isLeft)
	{
        GetPlayer().ModelMove(isLeft);
		// 如果不是躲藏状态
		if(!isSquat)
        {
            // Forces cover for the flag and camera only. PlayerController.Squat and the sight UI
            // changes that Squat makes are not applied here.
            isSquat = !isSquat;
            cameraController.Move(isSquat);
        }
    }

	public void Grenade()
    {
        GetInstance().StopShoot();
        if (!isSquat)
        {
            Squat();
        }
        // isSquat is always true here, because Squat has just flipped any false flag.
        GetPlayer().Grenade(isSquat);
    }

    public static bool IsGrenadeInvoking()
    {
        return instance.playerController.IsGrenadeInvoking();
    }

    public static void GrenadeNow()
    {
        instance.playerController.GrenadeNow();
    }

    public static void CancelGrenade()
    {
        instance.playerController.CancelGrenade();
    }

	/// <summary>
	/// 死亡
	/// </summary>
	public void Died()
	{
        GameUIManager.GetInstance().UseTouch(false);
        isDied = true;
        // Clearing the flag first makes the following Squat end crouched whatever the earlier
        // state was, since false flips to true.
        isSquat = false;
        Squat();
    }

	/// <summary>
	/// 复活
	/// </summary>
	public void Revival()
	{
		// 如果不是下蹲，恢复下蹲状态
		if(!isSquat)
		{
            Squat();
		}
	}

    /// <summary>
    /// 加血
    /// </summary>
    /// <param name="value"></param>
    public void AddHP(float value)
    {
        // 如果不是下蹲，恢复下蹲状态
        if (!isSquat)
        {
            // Healing, like revival, returns a standing player to cover before the HP is added.
            Squat();
        }
        GetPlayer().playerBody.AddHP(value);
    }

    /// <summary>
    /// 获得血量
    /// </summary>
    /// <returns></returns>
    public float GetHP()
    {
        // Tank maps report 0 HP, so ratios built from this, such as the one in StatisticsManager,
        // come out 0 there.
        if (GameConst.mapType == MapType.Tank)
            return 0;

        return GetPlayer().playerBody.GetHP();
    }

    /// <summary>
    /// 是否血量已满
    /// </summary>
    /// <returns></returns>
    public static bool IsHPFull()
    {
        return instance.GetPlayer().playerBody.IsHPFull();
    }

    /// <summary>
    /// 更新血量UI
    /// </summary>
    public void UpdatePlayerHP(float HP, float markHP, bool isHit)
    {
        // Sends the fraction of HP left, e.g. 50 of 200 gives 0.25. With markHP 0, float division
        // yields infinity or NaN rather than throwing.
        if (onUpdateHP != null)
            onUpdateHP(HP / markHP, isHit);
    }

    /// <summary>
    /// 更新箭头显示
    /// </summary>
    public void UpdateArrowView(Destination destination)
    {
        // Expects at least one point. The first point hides the arrow with true, the last hides it
        // with false, and any point in between shows it. With a single point the first-point case
        // wins.
        var states = EnemyManager.GetInstance().playerPoints;

        if (destination == states[0])
            GameUIManager.GetInstance().HideArrow(true);

        else if (destination == states[states.Count - 1])
            GameUIManager.GetInstance().HideArrow(false);

        else
            GameUIManager.GetInstance().ShowArrow();
    }

    public void GuideHideArrow()
    {
        GameUIManager.GetInstance().GuideHideArrow();
    }

    public void GrenadeHintSound()
    {
        GetPlayer().GetGunHandler().GrenadeHintSound();
    }

    public void BombHintSound()
    {
        GetPlayer().GetGunHandler().BombHintSound();
    }

    public void PlaySound(AudioClip clip)
    {
        if (GameConst.mapType == MapType.Tank)
            GetTank().PlaySound(clip);

        else
            GetPlayer().PlaySound(clip);
    }

    public static void CreateBloodEffect()
    {
        // The effect is parented to the player object and destroyed after 5 seconds.
        var temp = GameTools.Create("Effects/JiaXue", instance.playerController.gameObject);
        Destroy(temp, 5f);
    }

    public static void SetScopeNoise(bool isNoise)
    {
        instance.GetPlayer().SetNoise(isNoise);
    }
}
