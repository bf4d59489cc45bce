/*
 * Handles one gun: a fire-rate cooldown, magazine ammo, reloading, ray-based hits and their visual
 * and sound effects. Shoot checks the cooldown, the one-shot sniper mission rule and the ammo
 * count, then fires through a RayEmitter. The RayEmitter reports each hit back through OnHit,
 * which CreateRayHit registers. Reloading runs through the shared GameConst.isReloading flag:
 * Reload waits 0.3 s, ReloadStart sets the flag and shows a reload UI item, and ReloadFinish or
 * ReloadOver clears it. CreateInfrared must run before ShowInfrared or HideInfrared.
 */
using UnityEngine;

public class GunNew : MonoBehaviour
{
	public float Damage;

	public float FireRate;

	public float ReloadTime;

	public float SpreadMax;

	public float SpreadMin;

	public float SpreadDelayTime;

	public int BulltCount;

	public float CriticleHit;

	public bool isEnemy;

	public bool IsSniper;

	public Transform RayEmitterPoint;

	public Transform BulletPoint;

	public GameObject BulletPrefab;

	public Transform ShellPoint;

	public GameObject ShellPrefab;

	public GameObject EffectMuzzle;

	public AudioClip SoundFire;

	private float markTime;

	private int m_bulletCount;

	private Vector3 bulltPosition;

	private Quaternion bulltRotation;

	private Animator myAnimator;

	private RayEmitter rayEmitter;

	private GameObject muzzleFlashes;

	private LineRenderer infrared;

	private GameObject flare;

	private BoxCollider boxCollider;

	private ItemReloading itemReload;

	private bool isShooting;

	private int enemyBulletsCount;

	private void Awake()
	{
		InitAnimation();
		// Target maps give a 999-round magazine; other maps keep the value set on the component.
		BulltCount = ((GameConst.mapType != MapType.Target) ? BulltCount : 999);
		// Both counts must be set here, before Start, so IsBulletsFull and ShowBulletCount start
		// out correct.
		m_bulletCount = BulltCount;
		boxCollider = GetComponent<BoxCollider>();
	}

	private void Start()
	{
		CreateRayHit();
	}

	public void Reload(bool isDelay)
	{
		PlayerManager.GetInstance().GetPlayer().GetGunHandler()
			.StopNoBulletsSound();
		if (!isEnemy)
		{
			GameUIManager.FrontSightAnimation(0);
		}
		// The 0.3 s delay comes before any reload state is set, so the flag is still clear during
		// the wait.
		Invoke("ReloadStart", 0.3f);
	}

	public bool IsBulletsFull()
	{
		return m_bulletCount == BulltCount;
	}

	private void ReloadStart()
	{
		// The global flag stops a second reload item from being created while one is already
		// running.
		if (!GameConst.isReloading)
		{
			GameConst.isReloading = true;
			if (GameConst.mapType != MapType.Sniper)
			{
				PlayerManager.GetInstance().GetPlayer().GetGunHandler()
					.PlayReloadSound();
			}
			PlayerManager.GetInstance().ReloadStart();
			GameUIManager.GetPanelGame().ShowNoBullets(false);
			GameUIManager.GetPanelGame().ShowFrontSight(false);
			GameUIManager.GetPanelGame().ShowFrontSightCircle(false);
			// The reload item gets ReloadTime and ReloadFinish, which refills the magazine when it
			// is invoked.
			itemReload = (ItemReloading)UIManager.GetInstance().LoadItem("Item_Reloading", GameUIManager.panelGameParent);
			itemReload.Init(ReloadTime, ReloadFinish);
		}
	}

	/// <summary>
	/// Cancels a reload without refilling the magazine; it only clears the flag and removes the
	/// reload item.
	/// </summary>
	public void ReloadOver()
	{
		if (GameConst.isReloading)
		{
			GameConst.isReloading = false;
			GameUIManager.GetPanelGame().ShowFrontSightCircle(true);
			// The item is destroyed only inside the flag check, because itemReload is set only
			// after ReloadStart has run.
			UnityEngine.Object.Destroy(itemReload.gameObject);
		}
	}

	public void ReloadContinue()
	{
		if (!IsBulltEnough())
		{
			Reload(false);
		}
	}

	private void ReloadFinish()
	{
		GameConst.isReloading = false;
		GameUIManager.GetPanelGame().ShowFrontSightCircle(true);
		m_bulletCount = BulltCount;
		if (!isEnemy)
		{
			ShowBulletCount();
		}
	}

	public void Shoot()
	{
		// IsTimeDone moves markTime forward when it passes, so a shot that is later blocked by the
		// mission or ammo checks still uses up the cooldown.
		if (!IsTimeDone())
		{
			return;
		}
		if (GameConst.mapType == MapType.Sniper)
		{
			if (GameConst.isMissionShoot)
			{
				return;
			}
			// On Sniper maps only the first shot is checked against the mission; later calls
			// return here until the flag is cleared.
			GameConst.isMissionShoot = true;
			EnemyManager.CheckMissionResult(rayEmitter);
		}
		if (!IsBulltEnough())
		{
			StopShoot();
			return;
		}
		ShowMuzzleFlashes(true);
		rayEmitter.Shoot(CriticleHit, Damage);
		m_bulletCount--;
		// During guide step 7, each shot that leaves 1 to 5 rounds moves the guide forward.
		if (GuideManager.IsInStep(7) && m_bulletCount > 0 && m_bulletCount <= 5)
		{
			GuideManager.StepContinue(0f);
		}
		if (m_bulletCount <= 0)
		{
			// An empty magazine starts a reload right away, and the rest of the shot still plays.
			Reload(IsSniper);
		}
		if (isEnemy)
		{
			// Enemy guns play their own one-shot sound and skip the player's animation and UI.
			GetComponent<AudioSource>().PlayOneShot(SoundFire);
			return;
		}
		if (GameConst.mapType != MapType.Sniper)
		{
			PlayerManager.GetInstance().PlaySound(SoundFire);
		}
		if (GameConst.mapType != MapType.Tank)
		{
			PlayAnimation(1);
			GameUIManager.FrontSightAnimation(1);
			ShowBulletCount();
		}
	}

	public void StopShoot()
	{
		if (GameConst.mapType != MapType.Tank)
		{
			PlayAnimation(0);
			if (!isEnemy)
			{
				GameUIManager.FrontSightAnimation(0);
			}
		}
		ShowMuzzleFlashes(false);
		if (!IsBulltEnough())
		{
			Reload(true);
		}
	}

	private bool IsTimeDone()
	{
		// The check is strict. With FireRate 0.1 and markTime 2.0, a call at 2.05 fails and a call
		// at 2.15 passes and sets markTime to 2.15.
		bool num = markTime + FireRate < Time.time;
		if (num)
		{
			markTime = Time.time;
		}
		return num;
	}

	private bool IsBulltEnough()
	{
		bool num = m_bulletCount > 0;
		return num;
	}

	public void ShowBulletCount()
	{
		GameUIManager.GetInstance().UpdateBulletCount(m_bulletCount + "/" + BulltCount);
	}

	public void CreateRayHit()
	{
		if (rayEmitter == null)
		{
			// The hit emitter sits under RayEmitterPoint if one is set; otherwise it sits under
			// the player camera.
			string path = "Bullets/RayHit";
			GameObject original;
			if (RayEmitterPoint != null)
			{
				original = RayEmitterPoint.gameObject;
			}
			else
			{
				original = PlayerManager.GetInstance().GetMyCamera()
					.gameObject;
			}
			rayEmitter = GameTools.Create(path, original).GetComponent<RayEmitter>();
			Transform obj = rayEmitter.transform;
			// The emitter is pushed one unit along its own forward axis from its parent.
			obj.position += rayEmitter.transform.forward;
		}
		// Init runs on every call, even when the emitter already exists, so calling again
		// refreshes the spread settings and the hit callback.
		rayEmitter.Init(isEnemy, IsSniper, SpreadMax, SpreadMin, SpreadDelayTime, OnHit);
	}

	public RayEmitter GetRayEmitter()
	{
		return rayEmitter;
	}

	private void OnHit(RaycastHit hit)
	{
		GameObject gameObject = null;
		// Sniper guns spawn no visible bullet, so bullets and bomb stay null and only the shell
		// and the stun apply.
		if (!IsSniper)
		{
			gameObject = CreateBullet();
		}
		CreateShell();
		if (isEnemy)
		{
			// Enemy guns play a fly-by sound on every 12th hit; Random.Range(0, 2) on ints picks 0
			// or 1.
			if ((++enemyBulletsCount) % 12 == 0)
			{
				GameUIManager.PlayBulletFlySound(Random.Range(0, 2));
			}
		}
		else
		{
			PlayerManager.GetInstance().Stun(IsSniper ? 5f : 1f);
		}
		Bullets bullets = null;
		Bomb bomb = null;
		if (gameObject != null)
		{
			bullets = gameObject.GetComponent<Bullets>();
			bomb = gameObject.GetComponent<Bomb>();
		}
		// A null collider means the ray hit nothing, so the projectiles start without a target
		// point.
		if (hit.collider != null)
		{
			if (bullets != null)
			{
				bullets.Init(hit.point, isEnemy);
			}
			if (bomb != null)
			{
				bomb.InitAndLook(1500f, hit.point);
			}
		}
		else
		{
			if (bullets != null)
			{
				bullets.Init();
			}
			if (bomb != null)
			{
				bomb.Init(1500f);
			}
		}
	}

	private GameObject CreateBullet()
	{
		if (BulletPrefab != null && BulletPoint != null)
		{
			GameObject result = GameTools.Create(BulletPrefab, BulletPoint.position, BulletPoint.rotation, null);
			return result;
		}
		return null;
	}

	private void CreateShell()
	{
		if (ShellPrefab != null && ShellPoint != null)
		{
			GameTools.Create(ShellPrefab, ShellPoint.gameObject);
		}
	}

	private void ShowMuzzleFlashes(bool isShow)
	{
		if (!IsSniper)
		{
			// The flash object is made once under BulletPoint and then only switched on and off;
			// it uses EffectMuzzle if set, or else the Effects/MuzzleFlashes resource.
			if (muzzleFlashes == null)
			{
				GameObject original;
				if (EffectMuzzle != null)
				{
					original = GameTools.Create(EffectMuzzle, BulletPoint.gameObject);
				}
				else
				{
					original = GameTools.Create("Effects/MuzzleFlashes", BulletPoint.gameObject);
				}
				muzzleFlashes = original;
			}
			muzzleFlashes.SetActive(isShow);
		}
	}

	private void InitAnimation()
	{
		Transform transform = base.transform.FindChild("Arm");
		if (transform != null)
		{
			myAnimator = transform.GetComponent<Animator>();
		}
	}

	private void PlayAnimation(int status)
	{
		if (myAnimator != null)
		{
			myAnimator.SetInteger("Status", status);
		}
	}

	public void CreateInfrared()
	{
		infrared = GameTools.Create("Effects/Infrared", RayEmitterPoint.gameObject).GetComponent<LineRenderer>();
		flare = GameTools.Create("Effects/Flare", RayEmitterPoint.gameObject);
		flare.GetComponentInChildren<SniperFlare>().Init(PlayerManager.GetInstance().GetPlayer().gameObject);
		HideInfrared();
	}

	public void ShowInfrared()
	{
		flare.SetActive(true);
		infrared.gameObject.SetActive(!GameConst.isShowScope);
		// The beam's second point is set along forward at the distance from the emitter to the
		// player's body, and the beam is hidden while the scope is shown.
		float num = Vector3.Distance(RayEmitterPoint.transform.position, PlayerManager.GetInstance().GetBodyPosition());
		infrared.SetPosition(1, Vector3.forward * num);
	}

	public void HideInfrared()
	{
		flare.SetActive(false);
		infrared.gameObject.SetActive(false);
	}

	public void Drop()
	{
		// Turning on the collider and physics lets the gun fall. It is detached from its parent
		// after 0.5 s and destroyed after 3 s.
		if (boxCollider != null)
		{
			boxCollider.enabled = true;
		}
		if (base.rigidbody != null)
		{
			base.rigidbody.isKinematic = false;
		}
		Invoke("Drop_Invoke", 0.5f);
		UnityEngine.Object.Destroy(base.gameObject, 3f);
	}

	private void Drop_Invoke()
	{
		base.transform.parent = null;
	}
}
