/*
 * Builds weapon, armor, prop and ready-prop records from the GameConst tables, computes their
 * level-based stats, and runs the shop, selection, unlock, experience-card and part-based upgrade
 * flows against the player data returned by SystemManager.GetPlayerData. Every method and field is
 * static. The weapons and armors lists in player data are indexed by equipment index. The static
 * updateEquipment field holds the item the upgrade flows work on. Level and quality upgrades edit
 * that item, rebuild it through NewWeapon or NewArmor so derived stats follow, swap it into its
 * list with UpdateEquipment, then save with SystemManager.UpdateEquipments.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Every member is static and is reached through the type name; no shown member touches the
/// component instance.
/// </summary>
public class EquipmentManager : MonoBehaviour
{
    /// <summary>
    /// Callback for UpgradeLevel and UpgradeQuality. The first argument is IsCanUpgrade of the
    /// resulting equipment, which is true once its level has reached the cap of its quality. The
    /// second argument is true only when the upgrade was applied.
    /// </summary>
    public delegate void OnUpgradeFinish(bool isCanUpgrade, bool isFinish);

    /// <summary>
    /// Called with no arguments at the end of UpgradeLevelAndQualityToMax, if a handler was passed.
    /// </summary>
    public delegate void OnUpgradeLevelAndQualityToMaxFinish();

    /// <summary>
    /// Holds the callback of the latest UpgradeLevel or UpgradeQuality call. Each call replaces it,
    /// so a handler passed earlier is not called by a later upgrade.
    /// </summary>
    private static OnUpgradeFinish onUpgradeFinish;

    /// <summary>
    /// Equipment the upgrade flows act on. Selected in SelectionType.All mode and UpdateEquipment
    /// write it. GetUpgradeEquipment falls back to the main weapon while it is null.
    /// </summary>
    private static Equipment updateEquipment;

    /// <summary>
    /// 新添weapon。
    /// </summary>
    /// <param name="index">游戏中枪的顺序。</param>
    /// <param name="quality">当前品质。</param>
    /// <param name="level">当前级别。</param>
    /// <param name="exp">当前经验</param>
    /// <param name="isGot">是否已经拥有。</param>
    /// <returns></returns>
    public static Equipment NewWeapon(int index, int quality, int level, int exp, bool isGot, bool isUnlock, bool isShowUnlock)
    {
        Equipment equipment = new Equipment();
        // The row of GameConst.weaponData at index supplies the fixed data: column 1 the equipment
        // type, 2 the display name, 3 the model name, 4 the price, 5 the currency, 6 the bullet
        // count and 7 the unlock price. Column 8, the unlock condition, is read by
        // GetUnlockCondition.
        equipment.type = GameTools.String2Int(GameConst.weaponData[index, 1]);
        equipment.index = index;
        equipment.quality = quality;
        equipment.level = level;
        equipment.exp = exp;
        equipment.isGot = isGot;
        equipment.isUnlock = isUnlock;
        equipment.isShowUnlock = isShowUnlock;
        equipment.showName = GameConst.weaponData[index, 2];
        equipment.modelName = GameConst.weaponData[index, 3];
        // An item is paid in gems only when the currency column equals the text of UnitType.Gem;
        // any other text means the other currency.
        equipment.isGemItem = GameConst.weaponData[index, 5] == UnitType.Gem.ToString();
        equipment.price = GameTools.String2Int(GameConst.weaponData[index, 4]);
        equipment.unlockPrice = GameTools.String2Int(GameConst.weaponData[index, 7]);
        equipment.bulletCount = GameTools.String2Int(GameConst.weaponData[index, 6]);
        // Damage, critical hit, reload time and score depend on index and level, so they are
        // recomputed whenever the weapon is rebuilt after a level change.
        equipment.damage = GetWeaponDamage(equipment.index, equipment.level);
        // Both accuracy bounds are fetched with level 1, and the getters overwrite their level
        // argument with 1 anyway, so accuracy never changes with level.
        equipment.accurateMax = GetWeaponAccurateMax(equipment.index, 1);
        equipment.accurateMin = GetWeaponAccurateMin(equipment.index, 1);
        // Every weapon gets the same 0.3 spread delay; it is not read from the table.
        equipment.spreadDelayTime = 0.3f;
        equipment.criticalHit = GetWeaponCriticleHit(equipment.index, equipment.level);
        equipment.reloadTime = GetWeaponReloadTime(equipment.index, equipment.level);
        equipment.score = GetWeaponScore(equipment.index, equipment.level);
        // Price and part count are the cost of moving up from the current quality. Both are 0 for
        // any quality other than White, Green or Blue, so they must be recomputed by a rebuild
        // whenever quality changes.
        equipment.upgradeQualityPrice = GetUpgradeQualityPrice(equipment.quality);
        equipment.partsCount = GetUpgradeQualityPartsCount(equipment.quality);
        return equipment;
    }

    /// <summary>
    /// 获取当前武器伤害。
    /// </summary>
    /// <returns>The weapon damage.</returns>
    /// <param name="index">武器顺序。</param>
    /// <param name="level">武器级别。</param>
    public static float GetWeaponDamage(int index, int level)
    {
        // Each weapon has a base damage plus a fixed gain per level; for example Weapon0_M4 at
        // level 10 gives 100 + 10 * 1 = 110. An index with no case returns 0.
        switch ((WeaponType)index)
        {
            case WeaponType.Weapon0_M4:
                return (100 + level * 1);
            case WeaponType.Weapon1_AK47:
                return (100 + level * 1);
            case WeaponType.Weapon2_BaoFeng:
                return (150 + level * 2);
            case WeaponType.Weapon12_ShaLuZhiShou:
                return (540 + level * 3);
            case WeaponType.Weapon15_HuoShe:
                return (726 + level * 5);
            case WeaponType.Weapon5_ZiDanFengBao:
                return (208 + level * 3);
            case WeaponType.Weapon4_SiShen:
                return (310 + level * 3);
            case WeaponType.Weapon16_JuRenZhiNu:
                return (686 + level * 5);
            case WeaponType.Weapon17_SiWangZhiLun:
                return (700 + level * 5);
            case WeaponType.Weapon20_YingYan:
                return (600 + level * 5);
            case WeaponType.Weapon22_ShenSheShou:
                return (1500 + level * 15);
            case WeaponType.Weapon23_SiGuang:
                return (2250 + level * 20);
            case WeaponType.Weapon24_HuangLong:
                return (3550 + level * 35);
            case WeaponType.Weapon3_M4Gold:
                return (154 + level * 2);
            case WeaponType.Weapon21_AnShaZhe:
                return (900 + level * 9);
            case WeaponType.Weapon9_HuiMieZhe:
                return (235 + level * 2);
            case WeaponType.Weapon6_KuangBao:
                return (296 + level * 3);
            case WeaponType.Weapon7_M16:
                return (315 + level * 3);
            case WeaponType.Weapon8_DuFeng:
                return (306 + level * 3);
            case WeaponType.Weapon10_XueShi:
                return (298 + level * 3);
            case WeaponType.Weapon11_X90:
                return (512 + level * 3);
            case WeaponType.Weapon13_ShaMoZhiWang:
                return (504 + level * 3);
            case WeaponType.Weapon14_LieYing:
                return (535 + level * 3);
            case WeaponType.Weapon18_YanJingShe:
                return (734 + level * 5);
            case WeaponType.Weapon19_TaiTan:
                return (717 + level * 5);
            default:
                return 0.0f;
        }
    }

    /// <summary>
    /// 获取暴击伤害。
    /// </summary>
    /// <returns>The weapon criticle hit.</returns>
    /// <param name="index">武器顺序。</param>
    /// <param name="level">武器级别</param>
    public static float GetWeaponCriticleHit(int index, int level)
    {
        // Critical hit chance, compared as a percentage by IsCriticalHit: a base plus a per-level
        // step. For example, Weapon0_M4 at level 10 gives 4 + 10 * 0.1 = 5. Unknown indices give
        // 0.
        switch ((WeaponType)index)
        {
            case WeaponType.Weapon0_M4:
                return (4f + level * 0.1f);
            case WeaponType.Weapon1_AK47:
                return (5.8f + level * 0.2f);
            case WeaponType.Weapon2_BaoFeng:
                return (4.2f + level * 0.1f);
            case WeaponType.Weapon12_ShaLuZhiShou:
                return (16f + level * 0.2f);
            case WeaponType.Weapon15_HuoShe:
                return (26.5f + level * 0.2f);
            case WeaponType.Weapon5_ZiDanFengBao:
                return (10f + level * 0.1f);
            case WeaponType.Weapon4_SiShen:
                return (6.4f + level * 0.2f);
            case WeaponType.Weapon16_JuRenZhiNu:
                return (12f + level * 0.2f);
            case WeaponType.Weapon17_SiWangZhiLun:
                return (5.5f + level * 0.1f);
            case WeaponType.Weapon20_YingYan:
                return (7.4f + level * 0.1f);
            case WeaponType.Weapon22_ShenSheShou:
                return (15f + level * 0.1f);
            case WeaponType.Weapon23_SiGuang:
                return (12.4f + level * 0.1f);
            case WeaponType.Weapon24_HuangLong:
                return (14.2f + level * 0.2f);
            case WeaponType.Weapon3_M4Gold:
                return (3.6f + level * 0.1f);
            case WeaponType.Weapon21_AnShaZhe:
                return (8f + level * 0.1f);
            case WeaponType.Weapon9_HuiMieZhe:
                return (4f + level * 0.1f);
            case WeaponType.Weapon6_KuangBao:
                return (3.8f + level * 0.1f);
            case WeaponType.Weapon7_M16:
                return (5f + level * 0.1f);
            case WeaponType.Weapon8_DuFeng:
                return (7.2f + level * 0.1f);
            case WeaponType.Weapon10_XueShi:
                return (9.8f + level * 0.2f);
            case WeaponType.Weapon11_X90:
                return (13.5f + level * 0.2f);
            case WeaponType.Weapon13_ShaMoZhiWang:
                return (13.5f + level * 0.2f);
            case WeaponType.Weapon14_LieYing:
                return (8.5f + level * 0.2f);
            case WeaponType.Weapon18_YanJingShe:
                return (4.8f + level * 0.2f);
            case WeaponType.Weapon19_TaiTan:
                return (8.5f + level * 0.2f);
            default:
                return 0.0f;
        }
    }

    /// <summary>
    /// 获取当前武器装弹时间。
    /// </summary>
    /// <returns>The weapon reload time.</returns>
    /// <param name="index">武器顺序。</param>
    /// <param name="level">武器级别。</param>
    public static float GetWeaponReloadTime(int index, int level)
    {
        // level / 2 and level / 3 are integer divisions, so reload time drops only every second or
        // third level. Weapon0_M4 at level 10 gives 10 / 3 = 3 steps, so 2.6 - 0.03 = 2.57, the
        // same as at level 9. Unknown indices give 0.
        switch ((WeaponType)index)
        {
            case WeaponType.Weapon0_M4:
                return (2.6f - level / 3 * 0.01f);
            case WeaponType.Weapon1_AK47:
                return (2.6f - level / 3 * 0.01f);
            case WeaponType.Weapon2_BaoFeng:
                return (2.5f - level / 3 * 0.01f);
            case WeaponType.Weapon12_ShaLuZhiShou:
                return (3f - level / 3 * 0.01f);
            case WeaponType.Weapon15_HuoShe:
                return (3f - level / 3 * 0.01f);
            case WeaponType.Weapon5_ZiDanFengBao:
                return (4.6f - level / 3 * 0.01f);
            case WeaponType.Weapon4_SiShen:
                return (4.6f - level / 2 * 0.01f);
            case WeaponType.Weapon16_JuRenZhiNu:
                return (5.4f - level / 2 * 0.02f);
            case WeaponType.Weapon17_SiWangZhiLun:
                return (4.6f - level / 2 * 0.01f);
            case WeaponType.Weapon20_YingYan:
                return (3.2f - level / 3 * 0.02f);
            case WeaponType.Weapon22_ShenSheShou:
                return (4f - level / 2 * 0.02f);
            case WeaponType.Weapon23_SiGuang:
                return (3.8f - level / 2 * 0.02f);
            case WeaponType.Weapon24_HuangLong:
                return (2.8f - level / 2 * 0.02f);
            case WeaponType.Weapon3_M4Gold:
                return (2.2f - level / 3 * 0.01f);
            case WeaponType.Weapon21_AnShaZhe:
                return (3.5f - level / 2 * 0.02f);
            case WeaponType.Weapon9_HuiMieZhe:
                return (3f - level / 3 * 0.01f);
            case WeaponType.Weapon6_KuangBao:
                return (4.2f - level / 3 * 0.01f);
            case WeaponType.Weapon7_M16:
                return (2.5f - level / 3 * 0.01f);
            case WeaponType.Weapon8_DuFeng:
                return (2.8f - level / 3 * 0.01f);
            case WeaponType.Weapon10_XueShi:
                return (5f - level / 2 * 0.01f);
            case WeaponType.Weapon11_X90:
                return (4.4f - level / 2 * 0.01f);
            case WeaponType.Weapon13_ShaMoZhiWang:
                return (5f - level / 2 * 0.01f);
            case WeaponType.Weapon14_LieYing:
                return (2.4f - level / 3 * 0.01f);
            case WeaponType.Weapon18_YanJingShe:
                return (5f - level / 2 * 0.01f);
            case WeaponType.Weapon19_TaiTan:
                return (4.4f - level / 2 * 0.01f);
            default:
                return 0.0f;
        }
    }

    /// <summary>
    /// 获取武器默认最大准星点。
    /// </summary>
    /// <returns></returns>
    /// <param name="index">武器顺序。</param>
    public static float GetWeaponAccurateMax(int index, int level)
    {
        // The level argument is replaced by 1 before use, so each weapon maps to one fixed value
        // whatever level is passed. An index with no case leaves 0.
        level = 1;
        float acurate = 0;
        switch ((WeaponType)index)
        {
            case WeaponType.Weapon0_M4:
                acurate = 800 * level;
                break;
            case WeaponType.Weapon1_AK47:
                acurate = 830 * level;
                break;
            case WeaponType.Weapon2_BaoFeng:
                acurate = 850 * level;
                break;
            case WeaponType.Weapon12_ShaLuZhiShou:
                acurate = 850 * level;
                break;
            case WeaponType.Weapon15_HuoShe:
                acurate = 860 * level;
                break;
            case WeaponType.Weapon5_ZiDanFengBao:
                acurate = 720 * level;
                break;
            case WeaponType.Weapon4_SiShen:
                acurate = 700 * level;
                break;
            case WeaponType.Weapon16_JuRenZhiNu:
                acurate = 720 * level;
                break;
            case WeaponType.Weapon17_SiWangZhiLun:
                acurate = 750 * level;
                break;
            case WeaponType.Weapon20_YingYan:
                acurate = 1000 * level;
                break;
            case WeaponType.Weapon22_ShenSheShou:
                acurate = 1000 * level;
                break;
            case WeaponType.Weapon23_SiGuang:
                acurate = 1000 * level;
                break;
            case WeaponType.Weapon24_HuangLong:
                acurate = 1000 * level;
                break;
            case WeaponType.Weapon3_M4Gold:
                acurate = 800 * level;
                break;
            case WeaponType.Weapon21_AnShaZhe:
                acurate = 900 * level;
                break;
            case WeaponType.Weapon9_HuiMieZhe:
                acurate = 900 * level;
                break;
            case WeaponType.Weapon6_KuangBao:
                acurate = 900 * level;
                break;
            case WeaponType.Weapon7_M16:
                acurate = 900 * level;
                break;
            case WeaponType.Weapon8_DuFeng:
                acurate = 900 * level;
                break;
            case WeaponType.Weapon10_XueShi:
                acurate = 900 * level;
                break;
            case WeaponType.Weapon11_X90:
                acurate = 900 * level;
                break;
            case WeaponType.Weapon13_ShaMoZhiWang:
                acurate = 900 * level;
                break;
            case WeaponType.Weapon14_LieYing:
                acurate = 900 * level;
                break;
            case WeaponType.Weapon18_YanJingShe:
                acurate = 900 * level;
                break;
            case WeaponType.Weapon19_TaiTan:
                acurate = 900 * level;
                break;
        }
        return acurate;
    }

    /// <summary>
    /// 获取武器默认最小准星。
    /// </summary>
    /// <returns></returns>
    /// <param name="index">武器顺序。</param>
    public static float GetWeaponAccurateMin(int index, int level)
    {

        // As in GetWeaponAccurateMax, level is forced to 1, so the result depends only on the
        // weapon; an index with no case returns 0.
        level = 1;
        float acurate = 0;
        switch ((WeaponType)index)
        {
            case WeaponType.Weapon0_M4:
                acurate = 900 * level;
                break;
            case WeaponType.Weapon1_AK47:
                acurate = 900 * level;
                break;
            case WeaponType.Weapon2_BaoFeng:
                acurate = 950 * level;
                break;
            case WeaponType.Weapon12_ShaLuZhiShou:
                acurate = 950 * level;
                break;
            case WeaponType.Weapon15_HuoShe:
                acurate = 900 * level;
                break;
            case WeaponType.Weapon5_ZiDanFengBao:
                acurate = 850 * level;
                break;
            case WeaponType.Weapon4_SiShen:
                acurate = 850 * level;
                break;
            case WeaponType.Weapon16_JuRenZhiNu:
                acurate = 850 * level;
                break;
            case WeaponType.Weapon17_SiWangZhiLun:
                acurate = 800 * level;
                break;
            case WeaponType.Weapon20_YingYan:
                acurate = 1000 * level;
                break;
            case WeaponType.Weapon22_ShenSheShou:
                acurate = 1000 * level;
                break;
            case WeaponType.Weapon23_SiGuang:
                acurate = 1000 * level;
                break;
            case WeaponType.Weapon24_HuangLong:
                acurate = 1000 * level;
                break;
            case WeaponType.Weapon3_M4Gold:
                acurate = 900 * level;
                break;
            case WeaponType.Weapon21_AnShaZhe:
                acurate = 900 * level;
                break;
            case WeaponType.Weapon9_HuiMieZhe:
                acurate = 900 * level;
                break;
            case WeaponType.Weapon6_KuangBao:
                acurate = 900 * level;
                break;
            case WeaponType.Weapon7_M16:
                acurate = 900 * level;
                break;
            case WeaponType.Weapon8_DuFeng:
                acurate = 900 * level;
                break;
            case WeaponType.Weapon10_XueShi:
                acurate = 900 * level;
                break;
            case WeaponType.Weapon11_X90:
                acurate = 900 * level;
                break;
            case WeaponType.Weapon13_ShaMoZhiWang:
                acurate = 900 * level;
                break;
            case WeaponType.Weapon14_LieYing:
                acurate = 900 * level;
                break;
            case WeaponType.Weapon18_YanJingShe:
                acurate = 900 * level;
                break;
            case WeaponType.Weapon19_TaiTan:
                acurate = 900 * level;
                break;
        }
        return acurate;
    }

    /// <summary>
    /// 获取武器扩散范围大小。
    /// </summary>
    /// <returns>The weapon spread.</returns>
    /// <param name="accurate">当前准星。</param>
    public static float GetWeaponSpread(float accurate)
    {
        // Maps accuracy to spread linearly. 1000 gives 20, and 800 gives 200 / 12.5 + 20 = 36.
        // Lower accuracy widens the spread, and values above 1000 shrink it below 20.
        float spread = (1000 - accurate) / 12.5f + 20f;
        return spread;

    }

    /// <summary>
    /// 获取武器评分。
    /// </summary>
    /// <returns>The weapon score.</returns>
    /// <param name="index">武器顺序。</param>
    /// <param name="level">武器级别。</param>
    public static int GetWeaponScore(int index, int level)
    {
        // Score weights damage by 10, critical hit by 100 and the gap between reload time and 8 by
        // 100. Weapon0_M4 at level 10 gives 110 * 10 + 5 * 100 + (8 - 2.57) * 100 = 1100 + 500 +
        // 543 = 2143 before the float-to-int conversion.
        float score =
            GetWeaponDamage(index, level) * 10f +
            GetWeaponCriticleHit(index, level) * 100f +
                (8f - GetWeaponReloadTime(index, level)) * 100f;
        return GameTools.Float2Int(score);
    }

    /// <summary>
    /// 新装备。
    /// </summary>
    /// <returns>The armor.</returns>
    /// <param name="quality">Quality.</param>
    /// <param name="level">Level.</param>
    /// <param name="exp">Exp.</param>
    /// <param name="isGot">If set to <c>true</c> is got.</param>
    public static Equipment NewArmor(int index, int quality, int level, int exp, bool isGot, bool isUnlock, bool isShowUnlock)
    {
        Equipment equipment = new Equipment();
        // Armor type is fixed here, unlike weapons, whose type comes from the table.
        equipment.type = (int)EquipmentType.Armor;
        equipment.index = index;
        equipment.quality = quality;
        equipment.level = level;
        equipment.exp = exp;
        equipment.isGot = isGot;
        equipment.isUnlock = isUnlock;
        equipment.isShowUnlock = isShowUnlock;
        // Columns of GameConst.armorData differ from the weapon table: 0 name, 1 model, 2 price, 3
        // currency, 4 unlock price. Column 5 is the unlock condition used by GetUnlockCondition.
        equipment.showName = GameConst.armorData[index, 0];
        equipment.modelName = GameConst.armorData[index, 1];
        equipment.price = GameTools.String2Int(GameConst.armorData[index, 2]);
        equipment.isGemItem = GameConst.armorData[index, 3] == UnitType.Gem.ToString();
        equipment.unlockPrice = GameTools.String2Int(GameConst.armorData[index, 4]);
        // The health bonus is the only level-dependent armor stat, so it is recomputed whenever
        // the armor is rebuilt.
        equipment.addHp = GetArmorHP(equipment.index, equipment.level);
        equipment.upgradeQualityPrice = GetUpgradeQualityPrice(equipment.quality);
        equipment.partsCount = GetUpgradeQualityPartsCount(equipment.quality);
        return equipment;
    }

    /// <summary>
    /// 获取护甲加的生命值。
    /// </summary>
    /// <returns>The armor HP.</returns>
    /// <param name="index">护甲的顺序。</param>
    /// <param name="level">护甲级别。</param>
    public static float GetArmorHP(int index, int level)
    {
        // Switches on the raw index, not an enum. Armor 0 at level 5 gives 100 + 5 * 10 = 150, and
        // armor 2 at level 10 gives 325 + 150 = 475. Indices above 4 give 0.
        switch (index)
        {
            case 0:
                return (100 + level * 10);
            case 1:
                return (200 + level * 5);
            case 2:
                return (325 + level * 15);
            case 3:
                return (1050 + level * 20);
            case 4:
                return (2000 + level * 35);
            default:
                return 0.0f;
        }
    }

    /// <summary>
    /// 新建道具。
    /// </summary>
    /// <returns>The prop.</returns>
    /// <param name="index">道具顺序。</param>
    public static Equipment NewProp(int index)
    {
        Equipment equipment = new Equipment();
        equipment.type = (int)EquipmentType.Prop;
        equipment.index = index;
        equipment.count = 0;
        // GameConst.props columns: 0 name, 1 model, 2 info, 3 price, 4 the value parsed as float,
        // 5 currency, 6 in-game buy price.
        equipment.showName = GameConst.props[index, 0];
        equipment.modelName = GameConst.props[index, 1];
        equipment.info = GameConst.props[index, 2];
        equipment.value = GameTools.String2Float(GameConst.props[index, 4]);
        // Cooldown is fixed at 10 for every prop, not read from the table.
        equipment.CDTime = 10f;
        equipment.isGemItem = GameConst.props[index, 5] == UnitType.Gem.ToString();
        equipment.price = GameTools.String2Int(GameConst.props[index, 3]);
        equipment.ingameBuyPrice = GameTools.String2Int(GameConst.props[index, 6]);
        // Props are always unlocked; IsUnlock also treats the Prop type as unlocked.
        equipment.isUnlock = true;
        return equipment;
    }

    /// <summary>
    /// 新建准备道具。
    /// </summary>
    /// <returns>The buy prop.</returns>
    /// <param name="index">Index.</param>
    public static BuyProp NewBuyProp(int index)
    {
        BuyProp buyProp = new BuyProp();
        // Unlike the other builders, this one parses with int.Parse, so a non-numeric cell throws
        // a FormatException.
        buyProp.type = int.Parse(GameConst.buyPropData[index, 0]);
        buyProp.count = int.Parse(GameConst.buyPropData[index, 1]);
        buyProp.price = int.Parse(GameConst.buyPropData[index, 2]);
        buyProp.currencyType = int.Parse(GameConst.buyPropData[index, 3]);
        buyProp.modelName = GameConst.buyPropData[index, 4];
        // Name and description come from the props row selected by the bundle's prop type. A
        // bundle of type 0 with count 3 is named after props row 0 followed by " X3".
        buyProp.name = GameConst.props[buyProp.type, 0] + " X" + buyProp.count;
        buyProp.desc = GameConst.props[buyProp.type, 2];
        return buyProp;
    }

    #region 枪。

    /// <summary>
    /// 是否已经拥有此枪？
    /// </summary>
    /// <returns><c>true</c>, if weapon was hadWeaponed, <c>false</c> otherwise.</returns>
    /// <param name="index">Index.</param>
    public static bool IsHadWeapon(int index)
    {
        // The first entry with a matching index decides. Ownership needs both isGot and isUnlock,
        // and an index not in the list returns false.
        List<Equipment> equipments = SystemManager.GetPlayerData().weapons;
        for (int i = 0; i < equipments.Count; i++)
        {
            if (index == equipments[i].index)
            {
                return (equipments[i].isGot && equipments[i].isUnlock);
            }
        }
        return false;
    }
    #endregion

    #region 护甲。

    /// <summary>
    /// 是否已经拥有了此护甲？
    /// </summary>
    /// <returns><c>true</c>, if armor was hadArmored, <c>false</c> otherwise.</returns>
    /// <param name="index">Index.</param>
    public static bool IsHadArmor(int index)
    {
        // Same rule as IsHadWeapon, applied to the armor list.
        List<Equipment> equipments = SystemManager.GetPlayerData().armors;
        for (int i = 0; i < equipments.Count; i++)
        {
            if (index == equipments[i].index)
            {
                return (equipments[i].isGot && equipments[i].isUnlock);
            }
        }
        return false;
    }
    #endregion

    #region 道具。
    /// <summary>
    /// 获取道具。
    /// </summary>
    /// <returns>The prop.</returns>
    /// <param name="index">Index.</param>
    public static Equipment GetProp(PropType index)
    {
        // Indexes the props list by the PropType value, so the list must hold one entry per prop
        // type in enum order.
        return SystemManager.GetPlayerData().props[(int)index];
    }
    #endregion

    /// <summary>
    /// 选择装备
    /// </summary>
    /// <param name="equipment">Equipment.</param>
    public static void Selected(Equipment equipment)
    {
        // GameConst.selectionType decides what the tapped item becomes: the upgrade target, the
        // main weapon, the deputy weapon or the armor.
        switch (GameConst.selectionType)
        {
            case SelectionType.All:
                // In All mode the item only becomes the upgrade target read by
                // GetUpgradeEquipment. No slot changes, though the player data is still saved
                // below.
                updateEquipment = equipment;
                break;
            case SelectionType.MainWeapon:
                // Armor cannot go into a weapon slot, and the weapon already in the deputy slot
                // cannot also be main. The check compares object references, so the passed item
                // must be the very object held in the weapons list.
                if (equipment.type == (int)EquipmentType.Armor || equipment == GetDeputyWeapon())
                {
                    return;
                }
                SetMainWeapon(equipment.index);
                // Only a main weapon change refreshes the displayed model.
                ShowModelManager.UpdateWeapon();
                break;
            case SelectionType.DeputyWeapon:
                // Mirror of the main-weapon check, keeping the same weapon out of both slots.
                if (equipment.type == (int)EquipmentType.Armor || equipment == GetMainWeapon())
                {
                    return;
                }
                SetDeputyWeapon(equipment.index);
                break;
            case SelectionType.Armor:
                // Armor mode accepts only armor entries.
                if (equipment.type != (int)EquipmentType.Armor)
                {
                    return;
                }
                SetArmor(equipment.index);
                break;
        }
        // Rejected selections return before this save; every accepted case, All included, reaches
        // it.
        SystemManager.UpdatePlayerData();
    }

    /// <summary>
    /// 购买。
    /// </summary>
    /// <param name="equipment">装备。</param>
    public static void Buy(Equipment equipment)
    {
        // The price and the item's gem flag go to SystemManager.IsCurrencyEnough; when it returns
        // false nothing is granted.
        if (!SystemManager.IsCurrencyEnough(equipment.price, equipment.isGemItem))
        {
            return;
        }

        switch (equipment.type)
        {
            // A prop purchase adds one unit to stock and a hint for grenade, blood or support.
            // Other prop types get no hint but still show the message.
            case (int)EquipmentType.Prop:
                PropManager.AddProp((PropType)equipment.index, 1);
                switch ((PropType)equipment.index)
                {
                    case PropType.Grenade:
                        SystemManager.AddHint(HintType.Grenade, 1, 0);
                        break;
                    case PropType.Blood:
                        SystemManager.AddHint(HintType.Blood, 1, 0);
                        break;
                    case PropType.Support:
                        SystemManager.AddHint(HintType.Support, 1, 0);
                        break;
                }
                UIManager.ShowMessageHint();
                break;
            default:
                // Ownership is set on the passed object itself, so the change reaches player data
                // only when that object is the list entry.
                equipment.isGot = true;
                SystemManager.AddHint(equipment, 0);
                UIManager.ShowMessageHint();
                break;
        }
        //武器购买
        if (equipment.type == 0 || equipment.type == 1 || equipment.type == 2)
        {
            // Only numeric types 0, 1 and 2 advance the GetWeapon mission.
            MissionManager.Check(MissionType.GetWeapon, 1);
        }

        // The model name is reported as the purchase event, then equipment data is saved.
        UmengManager.BuyEvent(equipment.modelName);
        SystemManager.UpdateEquipments();
    }

    /// <summary>
    /// 购买准备道具。
    /// </summary>
    /// <param name="prop">Prop.</param>
    public static void BuyReadyProp(BuyProp prop)
    {
        // The bundle's currency code becomes the gem flag by comparison with CurrencyType.GEM.
        if (!SystemManager.IsCurrencyEnough(prop.price, prop.currencyType == (int)CurrencyType.GEM))
        {
            return;
        }
        // Adds the whole bundle count at once and shows one hint carrying that count.
        PropManager.AddProp((PropType)prop.type, prop.count);
        switch ((PropType)prop.type)
        {
            case PropType.Grenade:
                SystemManager.AddHint(HintType.Grenade, prop.count, 0);
                break;
            case PropType.Blood:
                SystemManager.AddHint(HintType.Blood, prop.count, 0);
                break;
            case PropType.Support:
                SystemManager.AddHint(HintType.Support, prop.count, 0);
                break;
        }
        UIManager.ShowMessageHint();
        UmengManager.BuyEvent(prop.modelName);
        SystemManager.UpdateEquipments();
    }

    /// <summary>
    /// 是否暴击
    /// </summary>
    /// <returns><c>true</c>, if critical hit was ised, <c>false</c> otherwise.</returns>
    /// <param name="criticalHit">Critical hit.</param>
    public static bool IsCriticalHit(float criticalHit)
    {
        // Random.Range with int arguments excludes the upper bound, giving 0 to 99, and r <= c
        // includes c, so c + 1 of 100 rolls succeed. A criticalHit of 5 gives a 6 percent chance,
        // 99 or more always hits, and a negative value never does.
        int r = Random.Range(0, 100);
        int c = GameTools.Float2Int(criticalHit);
        if (r <= c)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 获取枪。
    /// </summary>
    /// <param name="index">枪顺序。</param>
    public static Equipment GetWeapon(int index)
    {
        PlayerData playerData = SystemManager.GetPlayerData();
        // Uses the index as a list position, so the weapons list must be ordered by weapon index;
        // an index past the end throws ArgumentOutOfRangeException.
        return playerData.weapons[index];
    }

    /// <summary>
    /// 根据模型名称获取装备。
    /// </summary>
    /// <returns>The equipment.</returns>
    /// <param name="modelName">Model name.</param>
    public static Equipment GetEquipment(string modelName)
    {
        // Searches weapons before armors and returns the first entry whose model name matches, or
        // null when neither list has it.
        List<Equipment> weapons = SystemManager.GetPlayerData().weapons;
        List<Equipment> armors = SystemManager.GetPlayerData().armors;
        for (int i = 0; i < weapons.Count; i++)
        {
            if (weapons[i].modelName == modelName)
            {
                return weapons[i];
            }
        }
        for (int i = 0; i < armors.Count; i++)
        {
            if (armors[i].modelName == modelName)
            {
                return armors[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 是否已经拥有误弄个装备。
    /// </summary>
    /// <returns><c>true</c>, if had equipment was ised, <c>false</c> otherwise.</returns>
    /// <param name="modelName">Model name.</param>
    public static bool IsHadEquipment(string modelName)
    {
        // Expects a model name present in the weapons or armors list. Ownership again needs both
        // isGot and isUnlock.
        Equipment equipment = GetEquipment(modelName);
        return (equipment.isGot && equipment.isUnlock);
    }

    /// <summary>
    /// 获取待升级装备
    /// </summary>
    /// <returns>The upgrade equipment.</returns>
    public static Equipment GetUpgradeEquipment()
    {
        // Until something is selected or updated, the upgrade target defaults to the current main
        // weapon, and that choice is then kept.
        if (updateEquipment == null)
        {
            updateEquipment = GetMainWeapon();
        }
        return updateEquipment;
    }

    /// <summary>
    /// 替换当前原数据。
    /// </summary>
    /// <param name="equipment">Equipment.</param>
    public static void UpdateEquipment(Equipment equipment)
    {
        // Makes the passed object the upgrade target and swaps it into the first list slot with
        // the same type and index, checking weapons first. This is how rebuilt objects from
        // NewWeapon or NewArmor replace the old ones; with no match, only the target changes.
        updateEquipment = equipment;
        List<Equipment> weapons = SystemManager.GetPlayerData().weapons;
        List<Equipment> armors = SystemManager.GetPlayerData().armors;
        for (int i = 0; i < weapons.Count; i++)
        {
            if (updateEquipment.type == weapons[i].type
                && updateEquipment.index == weapons[i].index)
            {
                weapons[i] = updateEquipment;
                return;
            }
        }
        for (int i = 0; i < armors.Count; i++)
        {
            if (updateEquipment.type == armors[i].type
                && updateEquipment.index == armors[i].index)
            {
                armors[i] = updateEquipment;
                return;
            }
        }
    }

    #region 设定当前装备。

    /// <summary>
    /// 设置当前主武器。
    /// </summary>
    /// <param name="weaponIndex">Weapon index.</param>
    public static void SetMainWeapon(int weaponIndex)
    {
        // Only stores the index; callers save the player data, as Selected does.
        SystemManager.GetPlayerData().mainWeaponIndex = weaponIndex;
    }

    /// <summary>
    /// 获取当前主武器。
    /// </summary>
    /// <returns>The main weapon.</returns>
    public static Equipment GetMainWeapon()
    {
        Equipment equipment = null;
        PlayerData playerData = SystemManager.GetPlayerData();
        // mainWeaponIndex is used as a position in the weapons list, matching the weapon index
        // that SetMainWeapon stores.
        equipment = playerData.weapons[playerData.mainWeaponIndex];
        return equipment;
    }

    /// <summary>
    /// 设置副武器
    /// </summary>
    /// <param name="weaponIndex">Weapon index.</param>
    public static void SetDeputyWeapon(int weaponIndex)
    {
        // Stores the index only; Selected refuses the current main weapon before calling this.
        SystemManager.GetPlayerData().deputyWeaponIndex = weaponIndex;
    }

    /// <summary>
    /// 获取副武器
    /// </summary>
    /// <returns>The deputy weapon.</returns>
    public static Equipment GetDeputyWeapon()
    {
        PlayerData playerData = SystemManager.GetPlayerData();
        return playerData.weapons[playerData.deputyWeaponIndex];
    }

    /// <summary>
    /// 设置当前护甲。
    /// </summary>
    /// <param name="armorIndex">Armor index.</param>
    public static void SetArmor(int armorIndex)
    {
        // Stores the armor index only; saving is left to the caller.
        SystemManager.GetPlayerData().armorIndex = armorIndex;
    }

    /// <summary>
    /// 获取当前护甲。
    /// </summary>
    /// <returns>The main armor.</returns>
    public static Equipment GetMainArmor()
    {
        PlayerData playerData = SystemManager.GetPlayerData();
        // armorIndex is read as a position in the armors list.
        return playerData.armors[playerData.armorIndex];
    }
    /// <summary>
    /// 获取护甲。
    /// </summary>
    /// <returns>The armor.</returns>
    /// <param name="index">Index.</param>
    public static Equipment GetArmor(int index)
    {
        PlayerData playerData = SystemManager.GetPlayerData();
        return playerData.armors[index];
    }
    #endregion

    #region 经验卡。
    /// <summary>
    /// 添加经验卡。
    /// </summary>
    /// <param name="type">Type.</param>
    /// <param name="count">Count.</param>
    public static void AddExpCard(ExpCardType type, int count)
    {
        // Creates count separate card objects. A count of zero or less adds none but still saves.
        for (int i = 0; i < count; i++)
        {
            SystemManager.GetPlayerData().expCards.Add(NewExpCard((int)type));
        }
        SystemManager.UpdatePlayerData();
    }

    /// <summary>
    /// 新建经验卡。
    /// </summary>
    /// <returns>The exp card.</returns>
    /// <param name="type">Type.</param>
    public static ExpCard NewExpCard(int type)
    {
        // Row 0 of GameConst.expCardData holds the experience per card type; row 1, read by
        // GetUpgradePrice, holds the coin cost.
        return new ExpCard()
        {
            type = type,
            exp = GameConst.expCardData[0][type]
        };
    }

    /// <summary>
    /// 获取当前强化价格。
    /// </summary>
    /// <returns>The upgrade price.</returns>
    public static int GetUpgradePrice()
    {
        List<ExpCard> expCards = SystemManager.GetPlayerData().upgradeExpCards;
        int price = 0;
        for (int i = 0; i < expCards.Count; i++)
        {
            // Sums row 1 of expCardData over the selected cards, so two cards of type 0 cost twice
            // expCardData[1][0]. With no cards the price is 0.
            price += GameConst.expCardData[1][expCards[i].type];
        }
        return price;
    }

    /// <summary>
    /// 升级。
    /// </summary>
    public static void UpgradeLevel(OnUpgradeFinish ouf)
    {
        // The callback is stored in the shared field and is called on every exit, successful or
        // not.
        onUpgradeFinish = null;
        onUpgradeFinish = ouf;
        List<ExpCard> expCards = SystemManager.GetPlayerData().upgradeExpCards;
        Equipment equipment = GetUpgradeEquipment();
        // IsCanUpgrade is true once the level reaches its quality's cap (19 White, 29 Green, 44
        // Blue), so a capped item is refused here, as is anything above level 59. The callback
        // then reports whether a quality upgrade is open.
        if (IsCanUpgrade(equipment) || equipment.level > 59)
        {
            Debug.Log("Can't upgrade level");
            if (onUpgradeFinish != null)
            {
                onUpgradeFinish(IsCanUpgrade(equipment), false);
            }
            return;
        }
        // With no cards selected nothing changes.
        if (expCards.Count <= 0)
        {
            if (onUpgradeFinish != null)
            {
                onUpgradeFinish(IsCanUpgrade(equipment), false);
            }
            return;
        }
        int price = GetUpgradePrice();
        // Coins must cover the summed cost of the selected cards before any experience is added.
        if (SystemManager.GetCoinCount() < price)
        {
            UIManager.ShowMessageFly("Moneyis not enough");
            if (onUpgradeFinish != null)
            {
                onUpgradeFinish(IsCanUpgrade(equipment), false);
            }
            return;
        }
        int totalExp = 0;
        for (int i = 0; i < expCards.Count; i++)
        {
            totalExp += expCards[i].exp;
        }
        // All card experience is pooled onto the current exp before levels are counted.
        equipment.exp += totalExp;
        int upgradeCount = 0;
        // The condition i < i + 1 holds for every level that can occur, so the loop ends through
        // the break. Each pass spends GetExpValue(i + 1) while exp covers it. Example: level 5
        // with 1000 exp spends 840 for level 6, leaving 160; 160 is below the 980 needed for level
        // 7, so one level is gained.
        for (int i = equipment.level; i < i + 1; i++)
        {
            if (equipment.exp >= GetExpValue(i + 1))
            {
                upgradeCount++;
                equipment.exp -= GetExpValue(i + 1);
            }
            else
            {
                break;
            }
        }
        equipment.level += upgradeCount;
        // Gains past the quality cap are cut back to the cap and leftover experience is dropped; a
        // White item that would reach 21 stays at 19 with 0 exp. Purple uses >=, so it also clears
        // exp at exactly 59.
        if (equipment.quality == (int)EquipmentQuality.White && equipment.level > 19)
        {
            equipment.level = 19;
            equipment.exp = 0;
        }
        else if (equipment.quality == (int)EquipmentQuality.Green && equipment.level > 29)
        {
            equipment.level = 29;
            equipment.exp = 0;
        }
        else if (equipment.quality == (int)EquipmentQuality.Blue && equipment.level > 44)
        {
            equipment.level = 44;
            equipment.exp = 0;
        }
        else if (equipment.quality == (int)EquipmentQuality.Purple && equipment.level >= 59)
        {
            equipment.level = 59;
            equipment.exp = 0;
        }
        // Coins are taken only after all checks have passed.
        SystemManager.MinusCoin(price);
        // Rebuilding from the table recomputes damage, health bonus, score and prices for the new
        // level. Types outside these cases keep the edited object.
        switch (equipment.type)
        {
            case (int)EquipmentType.LightWeapon:
            case (int)EquipmentType.HeavyWeapon:
            case (int)EquipmentType.Sniper:
                equipment = NewWeapon(equipment.index, equipment.quality, equipment.level, equipment.exp, equipment.isGot, equipment.isUnlock, equipment.isShowUnlock);
                MissionManager.Check(MissionType.UpgradeLevelWeapon, 1);
                break;
            case (int)EquipmentType.Armor:
                equipment = NewArmor(equipment.index, equipment.quality, equipment.level, equipment.exp, equipment.isGot, equipment.isUnlock, equipment.isShowUnlock);
                MissionManager.Check(MissionType.UpgradeLevelArmor, 1);
                break;
        }
        // Puts the rebuilt object into the weapons or armors list and makes it the upgrade target.
        UpdateEquipment(equipment);
        // Consumed cards are removed from the inventory by reference. The selection list is then
        // emptied, so the next upgrade starts with none.
        for (int i = 0; i < expCards.Count; i++)
        {
            SystemManager.GetPlayerData().expCards.Remove(expCards[i]);
        }
        expCards.Clear();
        // Success is reported before the equipment data is saved.
        if (onUpgradeFinish != null)
        {
            onUpgradeFinish(IsCanUpgrade(equipment), true);
        }
        SystemManager.UpdateEquipments();
    }

    /// <summary>
    /// 是否可以升级？
    /// </summary>
    /// <returns><c>true</c>, if can upgrade was ised, <c>false</c> otherwise.</returns>
    /// <param name="eqmt">Eqmt.</param>
    public static bool IsCanUpgrade(Equipment eqmt)
    {
        bool isCanUpgrade = false;
        // True when the level has reached the cap of a White, Green or Blue item, meaning levels
        // are blocked and a quality upgrade is open. A Purple item never qualifies, so quality
        // cannot rise past it.
        if (eqmt.level >= 19 && eqmt.quality == (int)EquipmentQuality.White ||
            eqmt.level >= 29 && eqmt.quality == (int)EquipmentQuality.Green ||
            eqmt.level >= 44 && eqmt.quality == (int)EquipmentQuality.Blue)
        {
            isCanUpgrade = true;
        }
        return isCanUpgrade;
    }

    /// <summary>
    /// 获取经验值。
    /// </summary>
    /// <returns>The exp value.</returns>
    /// <param name="level">Level.</param>
    public static int GetExpValue(int level)
    {
        // Experience needed to reach level. It rises by 140 per level up to 9, then by 800, 800,
        // 1200, 1600 and 2200 per level in each later band. Level 6 needs 840, level 10 needs 1200
        // + 800 = 2000, and level 59 needs 46200 + 10 * 2200 = 68200. Negative levels give 0.
        if (level >= 0 && level < 10)
        {
            return 140 * level;
        }
        if (level >= 10 && level < 20)
        {
            return 1200 + (level - 9) * 800;
        }
        if (level >= 20 && level < 30)
        {
            return 9200 + (level - 19) * 800;
        }
        if (level >= 30 && level < 40)
        {
            return 16800 + (level - 29) * 1200;
        }
        if (level >= 40 && level < 50)
        {
            return 31000 + (level - 39) * 1600;
        }
        if (level >= 50)
        {
            return 46200 + (level - 49) * 2200;
        }
        return 0;
    }

    /// <summary>
    /// 是否已经选择。
    /// </summary>
    /// <returns><c>true</c>, if accept selection was ised, <c>false</c> otherwise.</returns>
    /// <param name="expCard">Exp card.</param>
    public static bool IsAcceptSelection(ExpCard expCard)
    {
        // Works as a toggle on the upgrade selection. A card already selected is removed and false
        // is returned; a sixth card is refused; otherwise the card is added and true is returned.
        List<ExpCard> expCards = SystemManager.GetPlayerData().upgradeExpCards;
        for (int i = 0; i < expCards.Count; i++)
        {
            if (expCard == expCards[i])
            {
                // The removal is followed by an immediate return, so the loop never continues over
                // the changed list.
                expCards.Remove(expCard);
                return false;
            }
        }
        // At most five cards can be selected for one upgrade.
        if (expCards.Count >= 5)
        {
            return false;
        }
        expCards.Add(expCard);
        return true;
    }

    /// <summary>
    /// 快速添加经验卡。
    /// </summary>
    public static void QuickAddExpCards()
    {
        List<ExpCard> expCardsAll = SystemManager.GetPlayerData().expCards;
        List<ExpCard> expCards = SystemManager.GetPlayerData().upgradeExpCards;
        List<ExpCard> newExpCards = new List<ExpCard>();
        // Clears the selection flag on the previous picks, then flags and takes the first five
        // cards of the inventory in list order. Fewer are taken when the inventory is shorter.
        for (int i = 0; i < expCards.Count; i++)
        {
            expCards[i].isSelect = false;
        }
        for (int i = 0; i < expCardsAll.Count; i++)
        {
            if (i >= 5)
            {
                break;
            }
            expCardsAll[i].isSelect = true;
            newExpCards.Add(expCardsAll[i]);
        }
        // Replaces the selection list object rather than editing it, so an earlier reference to
        // the old list no longer reflects the selection.
        SystemManager.GetPlayerData().upgradeExpCards = newExpCards;
    }
    #endregion

    #region 锻造部件。

    /// <summary>
    /// 新建部件。
    /// </summary>
    /// <returns>The part.</returns>
    /// <param name="type">Type.</param>
    /// <param name="quality">Quality.</param>
    /// <param name="location">Location.</param>
    /// <param name="count">Count.</param>
    public static UpgradePart NewPart(int type, int quality, int location, int count)
    {
        // The part name comes from the three-dimensional upgradeParts table indexed by type,
        // quality and location.
        return new UpgradePart()
        {
            type = type,
            quality = quality,
            location = location,
            count = count,
            name = GameConst.upgradeParts[type, quality, location]
        };
    }

    /// <summary>
    /// 添加部件。
    /// </summary>
    /// <param name="part">Part.</param>
    public static void AddPart(UpgradePart part)
    {
        // Starts from the weapon list, so a type outside the switch still adds to weapon parts.
        List<UpgradePart> parts = SystemManager.GetPlayerData().weaponParts;
        switch ((PartType)part.type)
        {
            case PartType.Weapon:
                parts = SystemManager.GetPlayerData().weaponParts;
                break;
            case PartType.Armor:
                parts = SystemManager.GetPlayerData().armorParts;
                break;
        }
        // Only existing stacks with the same type, quality and location grow, and each matching
        // stack gets the full count. If none matches, the part is not added.
        for (int i = 0; i < parts.Count; i++)
        {
            if (parts[i].type == part.type
                && parts[i].quality == part.quality
                && parts[i].location == part.location)
            {
                parts[i].count += part.count;
            }
        }
        SystemManager.UpdatePlayerData();
    }
    #endregion

    #region 装备强化品质。

    /// <summary>
    /// 强化品质。
    /// </summary>
    public static void UpgradeQuality(OnUpgradeFinish ouf)
    {
        // Replaces the shared callback, as UpgradeLevel does.
        onUpgradeFinish = null;
        onUpgradeFinish = ouf;
        Equipment equipment = GetUpgradeEquipment();
        // A quality upgrade is allowed only at the level cap of a White, Green or Blue item.
        if (!IsCanUpgrade(equipment))
        {
            Debug.Log("Can't upgrade quality.");
            if (onUpgradeFinish != null)
            {
                onUpgradeFinish(IsCanUpgrade(equipment), false);
            }
            return;
        }
        // The price stored on the equipment was computed from its quality when it was last built.
        if (SystemManager.GetCoinCount() < equipment.upgradeQualityPrice)
        {
            UIManager.ShowMessageFly("Moneyis not enough");
            if (onUpgradeFinish != null)
            {
                onUpgradeFinish(IsCanUpgrade(equipment), false);
            }
            return;
        }
        // Every part of the item's quality in the matching list must hold the required count
        // before any is spent: 1 each for White, 3 for Green, 5 for Blue. If the filtered list is
        // empty, both loops do nothing and the check passes.
        List<UpgradePart> parts = GetParts(equipment);
        for (int i = 0; i < parts.Count; i++)
        {
            if (parts[i].count < GetUpgradeQualityPartsCount(equipment.quality))
            {
                Debug.Log("parts is not enough");
                if (onUpgradeFinish != null)
                {
                    onUpgradeFinish(IsCanUpgrade(equipment), false);
                }
                return;
            }
        }
        // GetParts returns the same part objects held in player data, so these decrements change
        // the stored stock.
        for (int i = 0; i < parts.Count; i++)
        {
            parts[i].count -= GetUpgradeQualityPartsCount(equipment.quality);
        }
        // Quality rises by one while the level stays. A White item at 19 becomes Green at 19, so
        // IsCanUpgrade turns false and level upgrades reopen up to 29.
        equipment.quality++;
        // The price is charged before the rebuild, so it is still the price for the old quality.
        SystemManager.MinusCoin(equipment.upgradeQualityPrice);
        switch (equipment.type)
        {
            case (int)EquipmentType.LightWeapon:
            case (int)EquipmentType.HeavyWeapon:
            case (int)EquipmentType.Sniper:
                equipment = NewWeapon(equipment.index, equipment.quality, equipment.level, equipment.exp, equipment.isGot, equipment.isUnlock, equipment.isShowUnlock);
                MissionManager.Check(MissionType.UpgradeQualityWeapon, 1);
                break;
            case (int)EquipmentType.Armor:
                // Armor quality upgrades do not call MissionManager.Check, unlike weapons.
                equipment = NewArmor(equipment.index, equipment.quality, equipment.level, equipment.exp, equipment.isGot, equipment.isUnlock, equipment.isShowUnlock);
                break;
        }
        // Unlike UpgradeLevel, the callback runs before the rebuilt object is put back into the
        // list, so a handler reading the list still sees the old entry.
        if (onUpgradeFinish != null)
        {
            onUpgradeFinish(IsCanUpgrade(equipment), true);
        }
        UpdateEquipment(equipment);
        SystemManager.UpdateEquipments();
    }

    /// <summary>
    /// 获取升级品质所需价格。
    /// </summary>
    /// <returns>The upgrade quality price.</returns>
    /// <param name="quality">Quality.</param>
    private static int GetUpgradeQualityPrice(int quality)
    {
        // Coins needed to leave each quality: 10000 from White, 22500 from Green, 37500 from Blue,
        // and 0 for anything else.
        switch (quality)
        {
            case (int)EquipmentQuality.White:
                return 10000;
            case (int)EquipmentQuality.Green:
                return 22500;
            case (int)EquipmentQuality.Blue:
                return 37500;
        }
        return 0;
    }

    /// <summary>
    /// 获取升级品质所需部件数量。
    /// </summary>
    /// <returns>The upgrade quality parts count.</returns>
    /// <param name="quality">Quality.</param>
    private static int GetUpgradeQualityPartsCount(int quality)
    {
        // Units of each part needed to leave each quality: 1 from White, 3 from Green, 5 from
        // Blue, and 0 otherwise.
        switch (quality)
        {
            case (int)EquipmentQuality.White:
                return 1;
            case (int)EquipmentQuality.Green:
                return 3;
            case (int)EquipmentQuality.Blue:
                return 5;
        }
        return 0;
    }

    /// <summary>
    /// 根据装备获取部件。
    /// </summary>
    /// <returns>The parts.</returns>
    /// <param name="equipment">Equipment.</param>
    public static List<UpgradePart> GetParts(Equipment equipment)
    {
        // Picks the weapon or armor parts list by equipment type; any other type leaves an empty
        // list.
        List<UpgradePart> parts = new List<UpgradePart>();
        switch (equipment.type)
        {
            case (int)EquipmentType.LightWeapon:
            case (int)EquipmentType.HeavyWeapon:
            case (int)EquipmentType.Sniper:
                parts = SystemManager.GetPlayerData().weaponParts;
                break;
            case (int)EquipmentType.Armor:
                parts = SystemManager.GetPlayerData().armorParts;
                break;
        }
        List<UpgradePart> newParts = new List<UpgradePart>();
        for (int i = 0; i < parts.Count; i++)
        {
            // Keeps parts whose quality equals the item's current quality. The new list holds the
            // same objects, not copies, since counts are changed through it.
            if (parts[i].quality == equipment.quality)
            {
                newParts.Add(parts[i]);
            }
        }
        return newParts;
    }

    /// <summary>
    /// 部件是否足够？
    /// </summary>
    /// <returns><c>true</c>, if parts enough was ised, <c>false</c> otherwise.</returns>
    /// <param name="parts">Parts.</param>
    private static bool IsPartsEnough(List<UpgradePart> parts)
    {
        // Checks and spends in one call. It fails without changing anything if any part has zero
        // or fewer; otherwise it takes one from every part and returns true. An empty list returns
        // true.
        for (int i = 0; i < parts.Count; i++)
        {
            if (parts[i].count <= 0)
            {
                return false;
            }
        }
        for (int i = 0; i < parts.Count; i++)
        {
            parts[i].count--;
        }
        return true;
    }
    #endregion

    #region 获取装备品质颜色。

    /// <summary>
    /// 获取装备品质颜色。
    /// </summary>
    /// <returns>The quality color.</returns>
    /// <param name="quality">Quality.</param>
    public static Color GetQualityColor(EquipmentQuality quality)
    {
        // Channels are given on a 0 to 255 scale and divided by 255 for Unity's 0 to 1 Color; an
        // unlisted quality falls back to white.
        switch (quality)
        {
            case EquipmentQuality.White:
                return new Color(180f / 255f, 180f / 255f, 180f / 255f);
            case EquipmentQuality.Green:
                return new Color(80f / 255f, 175f / 255f, 11f / 255f);
            case EquipmentQuality.Blue:
                return new Color(7f / 255f, 141f / 255f, 254f / 255f);
            case EquipmentQuality.Purple:
                return new Color(255f/255f, 1f/255f, 233f/255f);
        }
        return Color.white;
    }
    #endregion

    #region 解锁。

    /// <summary>
    /// 获取解锁条件。
    /// </summary>
    /// <returns>The unlock condition.</returns>
    /// <param name="equipment">Equipment.</param>
    public static string GetUnlockCondition(Equipment equipment)
    {
        // Unlocked items have no condition text.
        if (equipment.isUnlock)
        {
            return string.Empty;
        }
        string name = string.Empty;
        // The condition text is column 8 of weaponData or column 5 of armorData; any other type
        // gives an empty string.
        switch (equipment.type)
        {
            case (int)EquipmentType.LightWeapon:
            case (int)EquipmentType.HeavyWeapon:
            case (int)EquipmentType.Sniper:
                name = GameConst.weaponData[equipment.index, 8];
                break;
            case (int)EquipmentType.Armor:
                name = GameConst.armorData[equipment.index, 5];
                break;
        }
        return name;
    }

    /// <summary>
    /// 是否能解锁？
    /// </summary>
    /// <returns><c>true</c>, if equipment unlocked was ised, <c>false</c> otherwise.</returns>
    /// <param name="equipment">Equipment.</param>
    public static bool IsUnlock(Equipment equipment)
    {
        // Decides whether the unlock requirement is met now, without changing the item.
        if (equipment.isUnlock)
        {
            return true;
        }
        bool isUnlock = false;
        switch (equipment.type)
        {
            case (int)EquipmentType.LightWeapon:
            case (int)EquipmentType.HeavyWeapon:
            case (int)EquipmentType.Sniper:
                switch ((WeaponType)equipment.index)
                {
                    // Weapon3_M4Gold here, and Armor1_JingYong below, never meet a condition. They
                    // count as unlocked only once isUnlock is set, for example by Unlock.
                    case WeaponType.Weapon3_M4Gold:
                        isUnlock = false;
                        break;
                    case WeaponType.Weapon5_ZiDanFengBao:
                        // Thresholds: pkWinCountIn5Days of at least 5, 163 or 188 map stars, and
                        // 35 or 50 endless waves.
                        isUnlock = SystemManager.GetPlayerData().pkWinCountIn5Days >= 5;
                        break;
                    case WeaponType.Weapon6_KuangBao:
                        isUnlock = SystemManager.GetMapsStarCount() >= 163;
                        break;
                    case WeaponType.Weapon12_ShaLuZhiShou:
                        isUnlock = SystemManager.GetMapsStarCount() >= 188;
                        break;
                    case WeaponType.Weapon13_ShaMoZhiWang:
                        // The PK group must equal Gold exactly, not Gold or higher. With no rank
                        // record the point count is taken as 0.
                        isUnlock = PKManager.GetPKGroupType(GameConst.pkRank != null ? GameConst.pkRank.point : 0) ==
                                   PKGroup.Gold;
                        break;
                    case WeaponType.Weapon14_LieYing:
                        isUnlock = SystemManager.GetPlayerData().waveCountInEndless >= 35;
                        break;
                    case WeaponType.Weapon18_YanJingShe:
                        isUnlock = SystemManager.GetPlayerData().waveCountInEndless >= 50;
                        break;
                    case WeaponType.Weapon19_TaiTan:
                        // Same exact-match comparison, for Platinum.
                        isUnlock = PKManager.GetPKGroupType(GameConst.pkRank != null ? GameConst.pkRank.point : 0) ==
                                   PKGroup.Platinum;
                        break;
                    default:
                        // Weapons without a listed condition count as unlockable.
                        isUnlock = true;
                        break;
                }
                break;
            case (int)EquipmentType.Armor:
                switch ((ArmorType)equipment.index)
                {
                    case ArmorType.Armor1_JingYong:
                        isUnlock = false;
                        break;
                    default:
                        isUnlock = true;
                        break;
                }
                break;
            // Props and Sale entries count as unlocked; any other type returns false.
            case (int)EquipmentType.Prop:
            case (int)EquipmentType.Sale:
                isUnlock = true;
                break;
        }
        return isUnlock;
    }

    /// <summary>
    /// 解锁。
    /// </summary>
    /// <param name="equipment">Equipment.</param>
    public static void Unlock(Equipment equipment)
    {
        // The unlock price is always checked as a gem amount, whatever the item's purchase
        // currency.
        if (!SystemManager.IsCurrencyEnough(equipment.unlockPrice, true))
        {
            return;
        }
        equipment.isUnlock = true;
        // Type 2 Weapon21_AnShaZhe is also marked owned on unlock; every other item still has to
        // be bought.
        if (equipment.type == 2 && equipment.index == (int)WeaponType.Weapon21_AnShaZhe)
        {
            equipment.isGot = true;
        }
        UIManager.ShowMessageUnlock(equipment);
        // Marking the unlock as shown keeps CheckEquipmentUnlock from announcing it again.
        equipment.isShowUnlock = true;
        SystemManager.UpdateEquipments();
    }

    /// <summary>
    /// 开启解锁检查。
    /// </summary>
    public static void CheckEquipmentUnlock()
    {
        Equipment equipment = null;
        // equipment starts null, so the weapon search always runs; armors are searched only when
        // no weapon qualifies.
        if (equipment == null)
        {
            List<Equipment> weapons = SystemManager.GetPlayerData().weapons;
            for (int i = 0; i < weapons.Count; i++)
            {
                // Picks the first item whose requirement is met and whose unlock has not been
                // shown yet; at most one item is handled per call.
                if (IsUnlock(weapons[i]) && !weapons[i].isShowUnlock)
                {
                    equipment = weapons[i];
                    break;
                }
            }
        }

        if (equipment == null)
        {
            List<Equipment> armors = SystemManager.GetPlayerData().armors;
            for (int i = 0; i < armors.Count; i++)
            {
                if (IsUnlock(armors[i]) && !armors[i].isShowUnlock)
                {
                    equipment = armors[i];
                    break;
                }
            }
        }

        if (equipment != null)
        {
            UIManager.ShowMessageUnlock(equipment);
            equipment.isShowUnlock = true;
            equipment.isUnlock = true;
            // An item whose price is 0 becomes owned at once; a priced item is unlocked but still
            // has to be bought.
            equipment.isGot = equipment.price == 0;
            // UpdateEquipment also makes this item the upgrade target.
            UpdateEquipment(equipment);
            SystemManager.UpdateEquipments();
        }
    }
    #endregion

    /// <summary>
    /// 获取当前武器评分。
    /// </summary>
    public static int GetWeaponCurrentScore()
    {
        // Returns the score stored when the main weapon was last built, not a fresh calculation.
        return (int)GetMainWeapon().score;
    }

    /// <summary>
    /// 获取当前护甲评分。
    /// </summary>
    public static int GetArmorCurrentScore()
    {
        // Armor score is its health bonus truncated to int, so armor 2 at level 10 scores 475.
        return (int)GetMainArmor().addHp;
    }

    #region 一键强化
    /// <summary>
    /// 强化equipment级别和品质至最高级。
    /// </summary>
    /// <param name="onFinish">On finish.</param>
    public static void UpgradeLevelAndQualityToMax(OnUpgradeLevelAndQualityToMaxFinish onFinish)
    {
        // Rebuilds the upgrade target at quality 3 and level 59 with exp GetExpValue(59) = 68200,
        // keeping its ownership, unlock and shown flags.
        Equipment equipment = GetUpgradeEquipment();
        switch (equipment.type)
        {
            case (int)EquipmentType.LightWeapon:
            case (int)EquipmentType.HeavyWeapon:
            case (int)EquipmentType.Sniper:
                equipment = NewWeapon(equipment.index, 3, 59, GetExpValue(59), equipment.isGot, equipment.isUnlock, equipment.isShowUnlock);
                // No currency or part check happens in this method, and the mission counts one
                // level upgrade however many levels are gained.
                MissionManager.Check(MissionType.UpgradeLevelWeapon, 1);
                break;
            case (int)EquipmentType.Armor:
                equipment = NewArmor(equipment.index, 3, 59, GetExpValue(59), equipment.isGot, equipment.isUnlock, equipment.isShowUnlock);
                MissionManager.Check(MissionType.UpgradeLevelArmor, 1);
                break;
        }
        // Swaps the rebuilt item into its list and makes it the upgrade target before saving.
        UpdateEquipment(equipment);
        SystemManager.UpdateEquipments();
        // Reported as the one-key max sale event before the optional callback runs.
        UmengManager.SaleEvent(SaleType.OneKeyMax);
        if (onFinish != null)
        {
            onFinish();
        }
    }
    #endregion
}
