/*
 * Runs the first-person player: it places the player on a start point chosen by map type, builds
 * gun and display models from equipment data, and each frame turns touch drags on the background
 * into smoothed yaw and pitch of the gun holder, within fixed angle limits. Moves between cover
 * points go through a NavMeshAgent. Update polls for arrival and then picks a hide or squat
 * animation. Grenade throws, reloads and death run as timed chains of Invoke calls, which find
 * methods by their string names. Animation state is the Animator's integer "Status"; grenade and
 * reload are triggers, and Status is set back to STATUS_NULL shortly after each one.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    /// <summary>
    /// These values are written to the Animator's "Status" integer and, in PK maps, passed to
    /// PlayerManager.UpdateStatus, so the animator controller sees these exact numbers.
    /// </summary>
    public const int STATUS_NULL = 0;
    public const int STATUS_IDLE = 1;
    public const int STATUS_SQUAT = 2;
    public const int STATUS_MOVE = 3;
    public const int STATUS_GRENADE = 4;
    public const int STATUS_HIDE_LEFT = 5;
    public const int STATUS_HIDE_RIGHT = 6;
    public const int STATUS_SHOW = 7;
    public const int STATUS_RELOAD = 8;
    public const int STATUS_DIED = 9;
    public const int STATUS_HIT = 10;
    public const int STATUS_MISS = 11;

    /// <summary>
    /// Sizes hoveredObjects and caps how many touches Update reads; Update also clears indexes 0
    /// and 1 by hand, so the two go together.
    /// </summary>
    private const int TOUCH_MAX_COUNT = 2;
    private const int SENSITIVITY_MAX = 2;

    /// <summary>
    /// Recomputed every Update from the saved sensitivity, so these starting values last only until
    /// the first frame.
    /// </summary>
    private float sensitivityX = 2.0f;
    private float sensitivityY = 2.0f;

    public SkinnedMeshRenderer skinRenderer;
    public Material[] materialsGeneral;
    public Material[] materialsInvincible;

    public PlayerBody playerBody;
    public GameObject weaponModelParent;
    public GameObject handModelParent;
    public AudioClip SoundFootstep;
    public AudioClip SoundGrenade;

    public bool isDied;

    /// <summary>
    /// The object hit by each touch's raycast this frame, indexed like Input.GetTouch.
    /// </summary>
    private GameObject[] hoveredObjects = new GameObject[TOUCH_MAX_COUNT];

    private bool isNoise = false;
    /// <summary>
    /// rotationX and rotationY are yaw and pitch offsets in degrees, applied on top of
    /// originalRotation; the temp pair are the targets they ease toward.
    /// </summary>
    private float rotationX = 0.0f;
    private float rotationY = 0.0f;
    private float rotationXtemp = 0.0f;
    private float rotationYtemp = 0.0f;
    private float noisedeltaX = 0;
    private float noisedeltaY = 0;
    /// <summary>
    /// Base local rotation of the gun holder. It is re-captured whenever the offsets are zeroed,
    /// either by auto-aim or by the angle limit, so aim continues from where it stopped.
    /// </summary>
    private Quaternion originalRotation;
    /// <summary>
    /// Extra pitch set by Stun, added to the pitch in Update and decayed there each frame.
    /// </summary>
    private float stunY = 0;
    private Vector2 controllerPositionTemp;
    private Vector2 controllerPositionNext;
    private Animator playerAnimator;
    private GameObject modelMesh;
    private GunHandler gunHandler;
    private GameObject gunsParent;
    private AutoAimChecker autoAim;
    /// <summary>
    /// Set in Awake, so GetInstance returns null before the player has awoken.
    /// </summary>
    private static PlayerController instance;
    private Bomb grenade;
    private ParabolaLine parabola;
    private ItemReloading itemCountdown;

    void Awake()
    {
        // The FindChild paths below must exist under the player; FindChild returns null for a
        // missing path, and the GetComponent that follows would then throw.
        instance = this;
        gunHandler = GameTools.GetComponent<GunHandler>(gameObject, "GunHandler");
        playerAnimator = transform.FindChild("Model").GetComponent<Animator>();
        modelMesh = transform.FindChild("Model/zhujiao").gameObject;
        gunsParent = transform.FindChild("GunHandler/Guns").gameObject;
        agent = GetComponent<NavMeshAgent>();
        autoAim = transform.FindChild("GunHandler/AutoAimChecker").GetComponent<AutoAimChecker>();
    }    
    void Start()
    {
        switch (GameConst.mapType)
        {
            case MapType.General:
            case MapType.Try:
            case MapType.Sniper:
            case MapType.Boss:
            case MapType.PK:
            case MapType.Endless:
                for (int i = 0; i < EnemyManager.GetInstance().playerPoints.Count; i++)
                {
                    if (EnemyManager.GetInstance().playerPoints[i].hideType == HideType.Hide)
                    {
                        destinationPoint = EnemyManager.GetInstance().playerPoints[i];

                        // guideStep 0 means the guide is still running, so the guide arrow is
                        // shown instead of the direction arrow.
                        if (SystemManager.GetPlayerData().guideStep == 0)
                        {
                            PlayerManager.GetInstance().GuideHideArrow();
                        }
                        else
                        {
                            PlayerManager.GetInstance().UpdateArrowView(destinationPoint);
                        }

                        moveIndex = i;
                        break;
                    }
                }

                // With a single point there is nowhere to move, so the arrow is hidden.
                if (EnemyManager.GetInstance().playerPoints.Count == 1)
                {
                    PlayerManager.GetInstance().GuideHideArrow();
                }
                break;
            case MapType.Target:
                destinationPoint = TargetManager.GetPlayerPoint();
                break;
        }

        this.transform.position = destinationPoint.transform.position;
        this.transform.rotation = destinationPoint.transform.rotation;

        // Captured after placement, so aiming offsets start from the holder's rotation at the
        // start point.
        originalRotation = gunHandler.transform.localRotation;
        
        ShowModel();
        InitWeapons();
        GameUIManager.GetPanelGame().InitWeapon();
        // Gun objects stay hidden until SetGunsActive(true).
        gunsParent.SetActive(false);

        // PK uses a fixed HP and a death callback that reports to PKManager; every other map uses
        // the HP from SystemManager and ends the game as a loss.
        if (GameConst.mapType == MapType.PK)
        {
            playerBody.Init(GameConst.PK_HP, OnDiedInPK);
        }
        else
        {
            playerBody.Init(SystemManager.GetHP(), OnDiedInGeneral);
        }

        PlayAnimation(STATUS_SQUAT);
    }

    public static PlayerController GetInstance()
    {
        return instance;
    }

    private void Died()
    {
        isDied = true;
        // Disabling the agent keeps the navmesh from moving the body after death; SetDestination
        // turns it back on.
        agent.enabled = false; 
        PlayerManager.GetInstance().Died();
        PlayAnimation(STATUS_DIED);
    }

    private void OnDiedInPK()
    {
        Died();
        PKManager.PlayerDied();
    }

    private void OnDiedInGeneral()
    {
        Died();
        GameUIManager.GetInstance().GameFinish(false);
    }

    public GunHandler GetGunHandler()
    {
        return gunHandler;
    }

    public Destination GetDestination()
    {
        return destinationPoint;
    }

    public void SetGunsActive(bool isActive)
    {
        gunsParent.SetActive(isActive);
    }

    private void PlayAnimation(int status)
    {
        // Grenade and reload fire triggers, not the Status integer, and are skipped while Status
        // is STATUS_MOVE. A grenade always schedules the reset to STATUS_NULL 0.1 s later; a
        // reload schedules it only when the trigger fired. In PK every status is reported,
        // including the STATUS_NULL reset.
        if (status == STATUS_GRENADE )
        {
            if (playerAnimator.GetInteger("Status") != STATUS_MOVE)
            {
                playerAnimator.SetTrigger("Grenade");
            }
            Invoke("ChangeNullStatus", 0.1f);
        }
        else if (status == STATUS_RELOAD)
        {
            if (playerAnimator.GetInteger("Status") != STATUS_MOVE)
            {
                playerAnimator.SetTrigger("Reload");
                Invoke("ChangeNullStatus", 0.1f);
            }
        }
        else
        {
            playerAnimator.SetInteger("Status", status);
        }

        if(GameConst.mapType == MapType.PK)
        {
            PlayerManager.UpdateStatus(status);
        }
    }

    private void ChangeNullStatus()
    {
        PlayAnimation(STATUS_NULL);
    }

    private void InitWeapons()
    {
        // The order fixes the indexes in useWeapons and showWeapons: main weapon first, deputy
        // second, then the guide weapon during guide steps 4 or 49.
        InItMainWeapon();
        InitDeputyWeapon();

        if (GuideManager.IsInStep(4) || GuideManager.IsInStep(49))
        {
            // InitGuideWeapon also advances the guide with StepContinue.
            InitGuideWeapon();
        }
    }

    private void InItMainWeapon()
    {
        Equipment weapon;

        // Guide step 18 on General level 2 swaps in the guide's weapons; otherwise a trial weapon,
        // if one is active, replaces the main weapon.
        if (GuideManager.IsInStep(18) && GameConst.mapType == MapType.General && GameConst.levelID == 2)
        {
            weapon = GuideManager.GetMainWeaponInGuide();
        }
        else if (TryWeaponManager.IsTry())
        {
            weapon = TryWeaponManager.GetWeapon();
        }
        else
        {
            weapon = EquipmentManager.GetMainWeapon();
        }
        
        CreateWeapon(weapon);
    }

    private void InitDeputyWeapon()
    {
        Equipment weapon;

        if (GuideManager.IsInStep(18) && GameConst.mapType == MapType.General && GameConst.levelID == 2)
        {
            weapon = GuideManager.GetDeputyWeaponInGuide();
        }
        else
        {
            weapon = EquipmentManager.GetDeputyWeapon();
        }
        
        CreateWeapon(weapon);
    }

    private void InitGuideWeapon()
    {
        Equipment weapon = GuideManager.GetTryWeapon();
        CreateWeapon(weapon);
        GuideManager.StepContinue();
    }

    void CreateWeapon(Equipment weapon)
    {
        // Two prefabs are loaded by the same modelName: a working gun under "Weapons/" and a
        // display model under "Weapons(show)/". The working gun is created under the gun handler,
        // then moved under gunsParent so SetGunsActive toggles it with the rest.
        GameObject createdObject= GameTools.Create((GameObject)Resources.Load("Weapons/" + weapon.modelName), this.gunHandler.gameObject );
        GameTools.SetParent(createdObject, this.gunsParent);

        GunNew gun = createdObject.GetComponent<GunNew>();
        gun.Damage = weapon.damage;
        // The accuracy values are turned into spread by EquipmentManager.GetWeaponSpread, not
        // copied.
        gun.SpreadMax =  EquipmentManager.GetWeaponSpread(weapon.accurateMax);
        gun.SpreadMin = EquipmentManager.GetWeaponSpread(weapon.accurateMin);
        gun.SpreadDelayTime = weapon.spreadDelayTime;
        gun.CriticleHit = weapon.criticalHit;
        gun.ReloadTime = weapon.reloadTime;

        // Called after the stats are set on the gun.
        gun.CreateRayHit();

        // useWeapons and showWeapons grow together, so the same index refers to the same weapon in
        // both lists.
        this.gunHandler.useWeapons.Add(gun);

        
        createdObject = GameTools.Create((GameObject)Resources.Load("Weapons(show)/" + weapon.modelName), this.weaponModelParent);
        this.gunHandler.showWeapons.Add(createdObject);
    }

    public void Grenade(bool isSquat)
    {
        ShowModel();
        CreateParabola();
        CreateCountdown();
        GameUIManager.GetPanelGame().ShowFrontSightCircle(false);
        Invoke("Grenade_Invoke", 2.0f);
    }

    public void GrenadeNow()
    {
        // Clears the pending timer and its arc and countdown first, so the throw is not run twice.
        CancelGrenade();
        Grenade_Invoke();
    }

    public bool IsGrenadeInvoking()
    {
        // Whether a throw is pending is held only by Unity's Invoke queue, not by a field.
        return IsInvoking("Grenade_Invoke");
    }

    public void CancelGrenade()
    {
        // Cleanup runs only while a throw is pending, so calling this at other times does nothing.
        if(IsGrenadeInvoking())
        {
            DestroyParabola();
            DestroyCountdown();
            GameUIManager.GetPanelGame().ShowFrontSightCircle(true);
            CancelInvoke("Grenade_Invoke");
        }
    }

    private void Grenade_Invoke()
    {
        PlayAnimation(STATUS_GRENADE);
        PlaySound(SoundGrenade);
        CreateGrenade();
        // Touch input stays off until UseTouch_Invoke, 1.5 s after the grenade is created.
        GameUIManager.GetInstance().UseTouch(false);
    }

    private void CreateGrenade()
    {
        // The grenade starts in the hand and leaves it at 0.96 s, in MoveGrenade_Invoke.
        grenade = GameTools.Create("Bullets/Grenade", handModelParent).GetComponent<Bomb>();

        Invoke("MoveGrenade_Invoke", 0.96f);
        Invoke("UseTouch_Invoke", 1.5f);
    }

    private void CreateParabola()
    {
        // Unity's null comparison is true for destroyed objects, so a new arc is created after
        // DestroyParabola and never twice while one exists.
        if (parabola == null)
        {
            parabola = GameTools.Create("Effects/ParabolaLine").GetComponent<ParabolaLine>();
        }
    }

    private void DestroyParabola()
    {
        if (parabola != null)
        {
            Destroy(parabola.gameObject);
        }
    }

    private void CreateCountdown()
    {
        if (itemCountdown == null)
        {
            itemCountdown = (ItemReloading)UIManager.GetInstance().LoadItem("Item_Grenade", GameUIManager.panelGameParent);
            // The same null check as CreateParabola applies to the countdown.
            itemCountdown.Init(2.9f, null);
        }
    }

    private void DestroyCountdown()
    {
        if (itemCountdown != null)
        {
            Destroy(itemCountdown.gameObject);
        }
    }

    private void MoveGrenade_Invoke()
    {
        // The target is the current gun's ray hit point. The grenade is detached so it flies in
        // world space, and DestroyParabola is passed as its callback.
        Vector3 target = GetGunHandler().GetCurrentGun().GetRayEmitter().GetHitInfo().point;
        Vector3 origin = grenade.transform.position;
        grenade.transform.parent = null;
        grenade.Init(origin, target, 1500, DestroyParabola);
        GameUIManager.GetPanelGame().ShowFrontSightCircle(true);
        parabola.Stop(); 
    }

    private void UseTouch_Invoke()
    {
        GameUIManager.GetInstance().UseTouch(true);
    }

    public void ModelMove(bool isLeft)
    {
        // GetPoint changes moveIndex. The arrow is updated even when it returns null at the end of
        // the row, and then nothing moves.
        Destination nextPointT = GetPoint(isLeft);
        PlayerManager.GetInstance().UpdateArrowView(nextPointT);

        if (nextPointT != null)
        {
            // Touch stays off until Stop_Invoke, 0.5 s after arrival.
            GameUIManager.GetInstance().UseTouch(false);
            destinationPoint = nextPointT;
            ShowModel();
            StartMove();
            LookAtPoint();
            PlayerManager.GetInstance().StopShoot();
        }
    }

    private void StartMove()
    {
        isModelMove = true;
        SetDestination(destinationPoint);
        PlayAnimation(STATUS_MOVE);
        // The footstep clip loops until IsArrivedDestination calls StopSound.
        PlaySound(SoundFootstep);
    }

    private void LookAtPoint()
    {
        // One helper object is made and reused. It is placed on the player and aimed at the
        // destination, and its rotation is the target that IsArrivedDestination lerps the model
        // toward.
        if (tempObject == null)
        {
            tempObject = new GameObject();
            tempObject.name = "PlayerLookAtPoint";
        }

        tempObject.transform.position = transform.position;
        tempObject.transform.LookAt(destinationPoint.transform);

        isModelTurn = true;
        markTime = Time.time;
        markRotation = playerAnimator.transform.rotation;
    }

    private Destination GetPoint(bool isLeft)
    {
        Destination nextPointT = null;

        // The pre-decrement and pre-increment change moveIndex only when a neighbour exists. With
        // 3 points and moveIndex 2, a move right returns null and leaves the index at 2.
        if (isLeft && moveIndex > 0)
        {
            nextPointT = EnemyManager.GetInstance().playerPoints[--moveIndex];
        }

        if (!isLeft && moveIndex < EnemyManager.GetInstance().playerPoints.Count - 1)
        {
            nextPointT = EnemyManager.GetInstance().playerPoints[++moveIndex];
        }

        return nextPointT;
    }

    private void SetDestination(Destination destination)
    {
        // Re-enabled here because Died disables the agent.
        agent.enabled = true;
        agent.destination = destination.transform.position;
    }

    private void IsArrivedDestination()
    {
        if (isModelMove)
        {
            // Within 0.1 units counts as arrival. The model snaps to the point's rotation, the
            // hide type picks the pose, the footstep loop stops and touch comes back 0.5 s later.
            if(Vector3.Distance(this.transform.position, destinationPoint.transform.position) <= 0.1f)
            {
                isModelMove = false;
                playerAnimator.transform.rotation = destinationPoint.transform.rotation;

                if (destinationPoint.hideType == HideType.Left)
                {
                    PlayAnimation(STATUS_HIDE_LEFT);
                }
                else if (destinationPoint.hideType == HideType.Right)
                {
                    PlayAnimation(STATUS_HIDE_RIGHT);
                }
                else
                {
                    PlayAnimation(STATUS_SQUAT);
                }

                StopSound();
                Invoke("Stop_Invoke", 0.5f);
            }
        }

        if(isModelTurn)
        {
            // The lerp factor is elapsed time × 5, so the turn completes in 0.2 s; at 0.1 s the
            // model is halfway.
            playerAnimator.transform.rotation = Quaternion.Lerp(markRotation,  tempObject.transform.rotation, (Time.time - markTime)*5);
            if((Time.time - markTime)*5 >= 1)
            {
                 isModelTurn = false;
            }
        }
    }

    private void Stop_Invoke()
    {
        GameUIManager.GetInstance().UseTouch(true);
    }

    public bool IsMoving()
    {
        return isModelMove;
    }

    public void Squat(bool isSquat, bool isReload)
    {
        if (isSquat)
        {
            ShowModel();
        }
        else
        {
            // Standing up faces the cover point's direction. The body and display weapons are
            // hidden 0.1 s later, after the pose has switched.
            if (destinationPoint != null)
            {
                playerAnimator.transform.rotation = destinationPoint.transform.rotation;
            }

            Invoke("HideModel", 0.1f);
        }

        // Squatting with reload gives STATUS_RELOAD, squatting alone gives STATUS_SQUAT, and
        // standing gives STATUS_IDLE.
        int status = 0;
        if (isSquat)
        {
            if (isReload)
            {
                status = STATUS_RELOAD;
            }
            else
            {
                status = STATUS_SQUAT;
            }
        }
        else
        {
            status = STATUS_IDLE;
        }

        PlayAnimation(status);
    }

    public void PlayReloadAnimation()
    {
        PlayAnimation(STATUS_RELOAD);
    }

    private void ShowModel()
    {
        // ShowModel and HideModel swap the body mesh between layer 0 and layer 9 and toggle the
        // display weapons.
        modelMesh.layer = 0;
        weaponModelParent.SetActive(true);
    }

    private void HideModel()
    {
        modelMesh.layer = 9;
        weaponModelParent.SetActive(false);
    }

    private float ClampAngle(float angle, float min, float max)
    {
        // Only one 360° wrap is applied before clamping, so 370 becomes 10, while 730 becomes 370
        // before the clamp.
        if (angle < -360F)
        {
            angle += 360F;
        }

        if (angle > 360F)
        {
            angle -= 360F;
        }

        return Mathf.Clamp(angle, min, max);
    }

    public void Stun(float val)
    {
        // Update shrinks stunY by 1/20 each frame, so 10 becomes 9.5, then about 9.03.
        stunY = val;
    }

    public void PlaySound(AudioClip clip)
    {
        // The footstep is set as the looping clip so StopSound can end it; other clips play once
        // and overlap.
        if (clip == SoundFootstep)
        {
            audio.clip = clip;
            audio.loop = true;
            audio.Play();
        }
        else
        {
            audio.PlayOneShot(clip);
        }
    }

    private void StopSound()
    {
        audio.Stop();
    }

    void LateUpdate()
    {
        // Feeds the current time to every shader that reads _GlobalTime.
        Shader.SetGlobalFloat("_GlobalTime", Time.time);
    }

    public void SetFadeoutMaterial(float timeOfs, float invert, float duration)
    {
        // The invincible material set is swapped in and its parameters are written through
        // sharedMaterials, so the values land on the shared material assets. The normal set is
        // restored after duration seconds.
        skinRenderer.sharedMaterials = materialsInvincible;

        for (int i = 0; i < skinRenderer.sharedMaterials.Length; i++)
        {
            skinRenderer.sharedMaterials[i].SetFloat("_TimeOffs", timeOfs);
            skinRenderer.sharedMaterials[i].SetFloat("_Invert", invert);
            skinRenderer.sharedMaterials[i].SetFloat("_Duration", duration);
        }

        Invoke("ResetFadeoutMaterial_Invoke", duration);
    }

    private void ResetFadeoutMaterial_Invoke()
    {
        skinRenderer.sharedMaterials = materialsGeneral;
    }

    // 灵敏度随酷感度因子而变化，目前酷感度默认最大值2
    float GetSensitivity(float factor)
    {
       // Maps the saved factor linearly: 0 gives 1, 0.5 gives 5, and 2 gives 17.
       return factor*8f + 1f;
    }


    void Update()
    {
        // Arrival and turning are checked every frame before input is read.
        IsArrivedDestination();

        // Scoped aim uses 0.2 of the speed; otherwise slow mode halves it. A factor of 1 gives 9,
        // or 1.8 when scoped.
        sensitivityX = GetSensitivity( SystemManager.GetPlayerData().sensitivity );

        if (GameConst.isShowScope)
        {
            sensitivityX *= 0.2f;
        }
        else
        {
            sensitivityX *= isSlow ? 0.5f : 1f;
        }
        sensitivityY = sensitivityX;

        // Decays the stun pitch toward zero.
        stunY += 0 - stunY / 20.0f;

        int touchCount = Input.touchCount;

        if (touchCount > TOUCH_MAX_COUNT)
        {
            touchCount = TOUCH_MAX_COUNT;
        }

        // The hits are cleared only when there are touches, so without touches the old entries
        // stay but the loop below does not run.
        if (touchCount > 0)
        {
            hoveredObjects[0] = null;
            hoveredObjects[1] = null;
        }

        for (int i = 0; i < touchCount; i++)
        {
            ray = UICamera.currentCamera.ScreenPointToRay(Input.GetTouch(i).position);

            if (Physics.Raycast(ray, out hit))
            {
                hoveredObjects[i] = hit.collider.gameObject;
            }

            // Only touches on objects tagged UIBG steer the aim. When two touches hit the same
            // object, the first touch is used.
            if (hoveredObjects[i] != null && hoveredObjects[i].tag == "UIBG")
            {
                markIndex = i;

                if ((touchCount >= 2 && hoveredObjects[0] == hoveredObjects[1]))
                {
                    markIndex = 0;
                }

                touch = Input.GetTouch(markIndex);

                // Began and Ended reset the drag anchor without rotating, and restart the auto-aim
                // timer.
                if (touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Ended)
                {
                    markTimeAutoAim = Time.time;
                    controllerPositionNext = new Vector2(norX(touch.position.x), norY(Screen.height - touch.position.y));
                    controllerPositionTemp = controllerPositionNext;
                }
                else if (touch.phase == TouchPhase.Moved)
                {
                    // Drags are ignored while paused, guiding or while the camera moves. The
                    // return also skips the smoothing and rotation below for this frame.
                    if (Time.timeScale == 0 || GuideManager.IsGuiding()|| CameraSoloChecker.IsMoving())
                    {
                        return;
                    }

                    markTimeAutoAim = Time.time;
                    controllerPositionNext = new Vector2(norX(touch.position.x), norY(Screen.height - touch.position.y));
                    // The delta is scaled again through norX and norY, with Y inverted. Moves of
                    // length 0.05 or less keep the old anchor, so small drags add up until they
                    // pass the threshold.
                    Vector2 controllerMove = controllerPositionNext - controllerPositionTemp;
                    float moveX = norX(controllerMove.x);
                    float moveY = -norY(controllerMove.y);
                    if (Mathf.Sqrt(moveX * moveX + moveY * moveY) > 0.05f)
                    {
                        rotationX = rotationXtemp + moveX * sensitivityX;
                        rotationY = rotationYtemp + moveY * sensitivityY;
                        controllerPositionTemp = controllerPositionNext;
                    }
                }
            }
        }

        // With noise on, a new X target is chosen at most once a second, at random from the sine
        // or cosine of time, and both deltas are scaled by the screen scale.
        if (isNoise)
        {
            if ((Time.time - markTimeNoise) > 1)
            {
                markTimeNoise = Time.time;
                tempXTime = (GameTools.IsRandom(0.5f)) ? Mathf.Sin(Time.time) : Mathf.Cos(Time.time);
            }
            noisedeltaX = (tempXTime - noisedeltaX) / 500f * UIManager.GetScreenScale();
            noisedeltaY = ((Mathf.Sin(Time.time) * 2) - noisedeltaY) / 500f * UIManager.GetScreenScale();
        }
        else
        {
            noisedeltaX = 0;
            noisedeltaY = 0;
        }

        rotationXtemp += noisedeltaX;
        rotationYtemp += noisedeltaY;

        // Each frame closes half the gap to the target, scaled by timeScale. A target of 10 from 0
        // gives 5, then 7.5; at timeScale 0 the aim freezes.
        rotationX += (rotationXtemp - rotationX) * Time.timeScale / 2;
        rotationY += (rotationYtemp - rotationY) * Time.timeScale / 2;

        // A full turn either way resets both the yaw and its target to 0.
        if (rotationX >= 360.0f)
        {
            rotationX = 0.0f;
            rotationXtemp = 0.0f;
        }

        if (rotationX <= -360.0f)
        {
            rotationX = 0.0f;
            rotationXtemp = 0.0f;
        }

        Quaternion yRotation2 = Quaternion.AngleAxis(rotationX, Vector3.up);
        // Stun pitch is added on top of the drag pitch, and is not kept in rotationY.
        Quaternion xRotation2 = Quaternion.AngleAxis((rotationY + stunY), Vector3.left);

        // After 0.7 s with no touch begin, end or move, and no noise, auto-aim takes over. The
        // base rotation is re-captured and the offsets zeroed, so manual aim resumes from the
        // auto-aimed direction.
        if (Time.time - markTimeAutoAim >= 0.7 && !isNoise)
        {
            autoAim.Shot(true);
            originalRotation = gunHandler.transform.localRotation;

            rotationX = 0;
            rotationY = 0;
        }
        else
        {
            // The candidate rotation is base × yaw × pitch, read as Euler angles in the 0–360
            // range.
            rotationTemp = (originalRotation * yRotation2 * xRotation2).eulerAngles;
			
			Debug.Log("--Jordan--  rotationTemp: " + rotationTemp);
			
            bool isCanmove = true;

            // Yaw must stay within 280–360 or 0–80 and pitch within 320–360 or 0–40, which is ±80°
            // and ±40° around the holder's zero.
            if (rotationTemp.y > 180.0f && rotationTemp.y <= 360.0f)
            {
                if (rotationTemp.y < 280.0f)
                {
                    isCanmove = false;
                }
            }
            else if (rotationTemp.y < 180.0f && rotationTemp.y >= 0)
            {
                if (rotationTemp.y > 80.0f)
                {
                    isCanmove = false;
                }
            }

            if (rotationTemp.x > 180.0f && rotationTemp.x <= 360.0f)
            {
                if (rotationTemp.x < 320.0f)
                {
                    isCanmove = false;
                }
            }
            else if (rotationTemp.x < 180.0f && rotationTemp.x >= 0)
            {
                if (rotationTemp.x > 40.0f)
                {
                    isCanmove = false;
                }
            }

            // Roll is dropped.
            rotationTemp = new Vector3(rotationTemp.x, rotationTemp.y, 0);

            if (isCanmove)
            {
                gunHandler.transform.localRotation = Quaternion.Euler(rotationTemp);
            }
            else
            {
                // Past a limit the rotation is not applied. The offsets are zeroed and the base
                // re-captured, so the aim rests at the last allowed rotation.
                rotationX = 0;
                rotationY = 0;
                originalRotation = gunHandler.transform.localRotation;
            }

            autoAim.Shot(false);
        }

        // The targets are synced to the smoothed values, so the next drag builds on the current
        // aim.
        rotationXtemp = rotationX;
        rotationYtemp = rotationY;
    }

    private float norX(float x)
    {
        // Maps screen x onto a 0–300 range whatever the width; with width 1920, x 960 gives 150.
        return (x * 300 / Screen.width);
    }

    private float norY(float y)
    {
        // 300 * Screen.height / Screen.width is integer arithmetic. At 1920×1080 it gives 168, not
        // 168.75, so y 540 gives 84.
        return y * (300 * Screen.height / Screen.width) / Screen.height;
    }

    public void SetSensitivity(bool isSlow)
    {
       // When true, Update halves the look speed unless the scope is shown.
       this.isSlow = isSlow;
    }

    public void SetNoise(bool isNoise)
    {
        // When true, Update adds drifting noise to the aim and suspends auto-aim.
        this.isNoise = isNoise;
    }

    NavMeshAgent agent;
    bool isModelMove;
    bool isModelTurn;
    /// <summary>
    /// Start time and start rotation of the model's turn toward a new point.
    /// </summary>
    float markTime;
    Quaternion markRotation;
    /// <summary>
    /// Index of the current point in EnemyManager's playerPoints.
    /// </summary>
    int moveIndex;
    Destination destinationPoint;
    GameObject tempObject;
    Ray ray;
    RaycastHit hit;
    int markIndex;
    Touch touch;
    float tempXTime;
    float markTimeNoise;
    /// <summary>
    /// Time of the last touch event; Update compares it with 0.7 s to decide when auto-aim takes
    /// over.
    /// </summary>
    float markTimeAutoAim;
    Vector3 rotationTemp;
    bool isSlow;
}
