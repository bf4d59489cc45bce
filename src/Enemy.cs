using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One enemy in a level, spawned by a Spawner at a Destination; enemyType is its GameConst.ENEMY_TYPE_*
/// number, and mission enemies of sniper maps carry their mission role. It walks to its destination,
/// then shows itself and shoots every FireRate seconds for ShowTime and ducks into cover for HideTime,
/// reloading for ReloadTime after BulletCount shots; in cover (Hide) its colliders are off. Its HP and its
/// gun's damage are the prefab's values times the wave's multiples. A sniper's scope glints (SniperFlare)
/// while it shows; a boss on a boss level comes with the boss warning. In PK the enemy is the opponent
/// (PKManager): its name, health and reaction time.
/// </summary>
public class Enemy : MonoBehaviour
{
    public enum EnemyStatus
    {
        Idle,
        Move,
        Shoot,
        Hide,
        Show,
        Grenade,
        Reload,
        Died
    }

    private const string BODY = "Body";
    private const float HP_BAR_HEIGHT = 2.4f;
    private const float DIED_TIME = 3f;
    private const float GRENADE_TIME = 1f;

    public int enemyType;
    public EnemyMissionType enemyMissionType;
    public string showName;
    public float HP;
    public float Damage;
    public int BulletCount;
    public float FireRate;
    public float ShowTime;
    public float HideTime;
    public float ReloadTime;
    public GunNew Gun;

    private static List<Enemy> enemies = new List<Enemy>();

    private EnemyStatus status;
    private Destination destination;
    private NavMeshAgent agent;
    private Animator animator;
    private Collider[] colliders;
    private BoxCollider body;
    private ItemHPBar hpBar;
    private ItemPoint itemPoint;
    private float hp;
    private int bullets;
    private float markTime;
    private float markShootTime;

    /// <summary>
    /// The grenade kinds throw a grenade each time they show; the PK opponent throws its PK grenades
    /// (PKManager.enemyGrenadeCount) on its first shows.
    /// </summary>
    private bool isThrowingGrenade
    {
        get
        {
            return enemyType == (int)EnemyType.Grenade || enemyType == (int)EnemyType.GrenadeElite
                || (GameConst.mapType == MapType.PK && PKManager.enemyGrenadeCount > 0);
        }
    }

    public bool isMissionType
    {
        get { return enemyMissionType != EnemyMissionType.None; }
    }

    /// <summary>
    /// The living enemies, for the auto-aim.
    /// </summary>
    public static List<Enemy> GetEnemies()
    {
        return enemies;
    }

    public void Init(Destination destination, int hpMultiple, int damageMultiple)
    {
        this.destination = destination;
        destination.currentEnemy = this;
        agent = GetComponent<NavMeshAgent>();
        animator = GetComponent<Animator>();
        colliders = GetComponentsInChildren<Collider>();
        body = GameTools.GetComponent<BoxCollider>(gameObject, BODY);
        hp = HP * hpMultiple;
        if (GameConst.mapType == MapType.PK)
        {
            // The PK opponent is the other player: their name and the PK health.
            showName = PKManager.GetOpponentPKData().playername;
            hp = PKManager.GetOpponentPKData().hp;
        }
        Gun.Damage = Damage * damageMultiple;
        bullets = BulletCount;
        if (Gun.IsSniper)
        {
            Gun.CreateInfrared();
        }
        if (EnemyManager.GetInstance().isBossLevel && enemyType >= (int)EnemyType.Boss1 && enemyType <= (int)EnemyType.Boss3)
        {
            UIManager.ShowMessageBossWarning();
        }
        hpBar = (ItemHPBar)UIManager.GetInstance().LoadItem(GameConst.ITEM_HP_BAR, GameUIManager.panelGameParent);
        hpBar.Init(showName, hp, enemyType, GameConst.HP_BAR_ENEMY, isMissionType);
        itemPoint = (ItemPoint)UIManager.GetInstance().LoadItem(GameConst.ITEM_POINT, GameUIManager.panelGameParent);
        enemies.Add(this);
        EnemyManager.GetInstance().AddEnemyCount();
        ChangeStatus(EnemyStatus.Move);
    }

    public EnemyStatus GetStatus()
    {
        return status;
    }

    /// <summary>
    /// Where the auto-aim turns the gun: the middle of the body.
    /// </summary>
    public Vector3 GetAimPoint()
    {
        return body.transform.position + body.center;
    }

    public void ChangeStatus(EnemyStatus status)
    {
        this.status = status;
        markTime = Time.time;
        animator.SetInteger("Status", (int)status);
        for (int i = 0; i < colliders.Length; i++)
        {
            colliders[i].enabled = status != EnemyStatus.Hide && status != EnemyStatus.Died;
        }
        if (Gun.IsSniper)
        {
            if (status == EnemyStatus.Show)
            {
                Gun.ShowInfrared();
            }
            else
            {
                Gun.HideInfrared();
            }
        }
        if (status == EnemyStatus.Show && GameConst.mapType == MapType.PK)
        {
            // The PK opponent fires its first round its reaction time after showing.
            markShootTime = Time.time - FireRate + PKManager.GetReactTime();
        }
        if (status == EnemyStatus.Move)
        {
            agent.destination = destination.transform.position;
        }
        if (status == EnemyStatus.Grenade)
        {
            ThrowGrenade();
        }
    }

    void Update()
    {
        if (status == EnemyStatus.Died)
        {
            return;
        }
        hpBar.SetPosition(transform.position + Vector3.up * HP_BAR_HEIGHT);
        itemPoint.SetPosition(GetAimPoint());
        switch (status)
        {
            case EnemyStatus.Move:
                if (transform.position == destination.transform.position)
                {
                    // The pose behind this cover: crouched, or leaning out left or right.
                    animator.SetInteger("HideType", (int)destination.hideType);
                    ChangeStatus(EnemyStatus.Idle);
                }
                break;
            case EnemyStatus.Idle:
                // On sniper maps the enemies stand still: the player's one shot decides the mission.
                if (GameConst.mapType != MapType.Sniper)
                {
                    ChangeStatus(EnemyStatus.Show);
                }
                break;
            case EnemyStatus.Show:
                if (isThrowingGrenade)
                {
                    ChangeStatus(EnemyStatus.Grenade);
                }
                else if (Time.time - markShootTime >= FireRate)
                {
                    Shoot();
                }
                if (bullets <= 0)
                {
                    ChangeStatus(EnemyStatus.Reload);
                }
                else if (Time.time - markTime >= ShowTime)
                {
                    ChangeStatus(EnemyStatus.Hide);
                }
                break;
            case EnemyStatus.Hide:
                if (Time.time - markTime >= HideTime)
                {
                    ChangeStatus(EnemyStatus.Show);
                }
                break;
            case EnemyStatus.Grenade:
                if (Time.time - markTime >= GRENADE_TIME)
                {
                    ChangeStatus(EnemyStatus.Hide);
                }
                break;
            case EnemyStatus.Reload:
                if (Time.time - markTime >= ReloadTime)
                {
                    bullets = BulletCount;
                    ChangeStatus(EnemyStatus.Show);
                }
                break;
        }
    }

    /// <summary>
    /// The gun's ray hits the player when EnemyManager.IsHit says so.
    /// </summary>
    private void Shoot()
    {
        markShootTime = Time.time;
        bullets--;
        Gun.Shoot();
    }

    /// <summary>
    /// A grenade in an arc at the player, where EnemyManager.IsHit says it hits; else it lands short,
    /// out of its blast's reach. Its blast (BombChecker) hurts the player's body with the gun's
    /// damage, or in PK with a grenade's, as the player's grenades hurt the opponent.
    /// </summary>
    private void ThrowGrenade()
    {
        Bomb grenade = GameTools.Create("Bullets/Grenade").GetComponent<Bomb>();
        grenade.isEnemy = true;
        Vector3 target = PlayerManager.GetInstance().GetBody().position;
        if (!EnemyManager.IsHit())
        {
            float radius = GameTools.GetComponent<BombChecker>(grenade.gameObject, "BombChecker").Radius;
            target += (Gun.transform.position - target).normalized * radius * 2f;
        }
        bool isPK = GameConst.mapType == MapType.PK;
        grenade.Init(Gun.transform.position, target, isPK ? GameConst.DAMAGE_GRENADE : Gun.Damage, null);
        if (isPK)
        {
            PKManager.UseGrenade();
        }
    }

    /// <summary>
    /// A hit from the player (AS_BulletHiter): a head hit does GameConst.HEAD_HIT_MULT times the damage.
    /// </summary>
    public void ApplyDamage(float damage, bool isCritical, bool isHead)
    {
        if (status == EnemyStatus.Died)
        {
            return;
        }
        if (isHead)
        {
            damage *= GameConst.HEAD_HIT_MULT;
        }
        hp -= damage;
        hpBar.ShowHP();
        hpBar.SetHP(hp > 0 ? hp : 0);
        UIManager.ShowDamage(damage, isCritical);
        ((ItemHit)UIManager.GetInstance().LoadItem(GameConst.ITEM_HIT, GameUIManager.panelEffects)).Init(isHead);
        EnemyManager.CreateBloodEffect(gameObject);
        if (hp <= 0)
        {
            Died(isHead);
        }
    }

    private void Died(bool isHead)
    {
        ChangeStatus(EnemyStatus.Died);
        agent.enabled = false;
        enemies.Remove(this);
        destination.currentEnemy = null;
        StatisticsManager.AddEnemyCount();
        if (isHead)
        {
            StatisticsManager.AddHeadShotCount();
        }
        StatisticsManager.AddCoin(enemyType, isHead);
        GameUIManager.GetPanelGame().ShowKill(isHead);
        if (GameConst.mapType == MapType.PK)
        {
            PKManager.EnemyDied();
        }
        Destroy(hpBar.gameObject);
        Destroy(itemPoint.gameObject);
        EnemyManager.SetLastDiedEnemy(this);
        EnemyManager.GetInstance().MinusEnemyCount();
        Destroy(gameObject, DIED_TIME);
    }

    void OnDestroy()
    {
        enemies.Remove(this);
    }
}
