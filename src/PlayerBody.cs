/*
 * Tracks the player's health during a match. Init sets both the current and maximum values, and
 * ApplyDamage lowers health and lets CheckHP handle death. In PK matches death is reported at
 * once; elsewhere a revival is offered. Revival restores full health and grants three seconds of
 * invulnerability through the shared GameConst.isInvincible flag.
 */
using UnityEngine;



/// <summary>
/// 玩家仓库类。
/// </summary>
public class PlayerBody : MonoBehaviour
{
    public delegate void OnDied();

    /// <summary>
    /// 血包最大量。
    /// </summary>
    private float markHP;

    /// <summary>
    /// 当前玩家血量。
    /// </summary>
    private float hp;
    
    /// <summary>
    /// 玩家死亡委托。
    /// </summary>
    private OnDied onDied;

    public void Init(float hp, OnDied onDied)
    {
        GameConst.playerHP = hp;
        this.markHP = hp;
        this.hp = hp;
        this.onDied = onDied;
        PlayerManager.GetInstance().UpdatePlayerHP(hp, markHP, false);
    }
    
    /// <summary>
    /// 玩家中敌人的子弹伤害。
    /// </summary>
    /// <param name="damage">相应子弹的伤害量。</param>
    public void ApplyDamage(float damage)
    {
        // Either invincibility switch skips the damage entirely, so no health update or death
        // check runs.
        if (DebugManager.IsPlayerInvincible())
        {
            return;
        }

        if (GameConst.isInvincible)
        {
            return;
        }
        MinusHP(damage);
        CheckHP();
    }

    private void CheckHP()
    {
        // The cap is applied only here, after damage, because AddHP does not clamp.
        if (hp >= markHP)
        {
            hp = markHP;
        }
        if (hp <= 0)
        {
            hp = 0;
            // PK matches have no revival, so reaching 0 reports death directly.
            if (GameConst.mapType == MapType.PK)
            {
                Died();
            }
            else
            {
                AskRevival();
            }
        }
    }

    /// <summary>
    /// 询问是否复活。
    /// </summary>
    private void AskRevival()
    {
        UIManager.ShowMessageRevial(Revival, Died);
    }

    private void Revival()
    {
        AddHP(markHP);
        PlayerManager.CreateBloodEffect();
        Invincible();
        MissionManager.Check(MissionType.UseRevive);
        PlayerManager.GetInstance().Revival();
    }

    /// <summary>
    /// 无敌。
    /// </summary>
    private void Invincible()
    {
        GameConst.isInvincible = true;
        PlayerManager.Invincible();
        ((ItemReviveCountdown)UIManager.GetInstance().LoadItem(GameConst.ITEM_REVIVE_COUNTDOWN, GameUIManager.panelEffects)).Init();
        //3秒后恢复无敌状态为false。
        Invoke("CancelInvincible_Invoke", 3f);
    }

    /// <summary>
    /// Called by name 3 seconds after Invincible, and clears the flag shared through GameConst.
    /// </summary>
    private void CancelInvincible_Invoke()
    {
        GameConst.isInvincible = false;
    }

    /// <summary>
    /// 玩家死亡。
    /// </summary>
    private void Died()
    {
        // Cleared after the first call, so the death callback runs at most once per Init.
        if (onDied != null)
        {
            onDied();
            onDied = null;
        }
    }

    /// <summary>
    /// 玩家仓库血量增加。
    /// </summary>
    /// <param name="value"></param>
    public void AddHP(float value)
    {
        hp += value;
        PlayerManager.GetInstance().UpdatePlayerHP(hp, markHP, false);
    }

    public float GetHP()
    {
        return hp;
    }

    public bool IsHPFull()
    {
        return hp >= markHP;
    }

    /// <summary>
    /// 玩家仓库受到敌人子弹伤害。
    /// </summary>
    /// <param name="value">子弹伤害</param>
    private void MinusHP(float value)
    {
        hp -= value;
        // Before guide step 18, health cannot drop below 50, so 60 health taking 30 damage ends at
        // 50 rather than 30.
        if (GuideManager.GetStep() < 18 && hp < 50)
        {
            hp = 50;
        }
        PlayerManager.GetInstance().UpdatePlayerHP(hp, markHP, true);
    }
}
