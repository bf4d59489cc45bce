/*
 * Checks the table-driven rules through direct static calls with no UI taps. Covered are star
 * conditions per difficulty, level rewards, PK groups and score changes, and equipment stats. Some
 * calls read static state, GameConst.currentDifficulty or GameConst.pkRank, so each such test sets
 * that state before calling.
 */
using Xunit;

// The game's rules that need no running UI: star conditions, level rewards, PK scores and
// equipment stats, through the first commit's own classes.
public class RulesTests
{
	[Fact]
	public void StarConditionsAreMetOrMissedByTheirThresholds()
	{
		GameConst.currentDifficulty = MapDifficulty.Normal;
		// Normal map 0: KillAll, HeadShot 1, Time 90.
		LevelStatistics good = new LevelStatistics(true, 1, 1f, 90f, 0);
		// Each value of bad misses one threshold of map 0: kill-all is false, headshots are 0, and
		// 90.5 s is over 90. good sits exactly on each threshold and passes, so the limits are
		// inclusive.
		LevelStatistics bad = new LevelStatistics(false, 0, 1f, 90.5f, 0);
		Assert.True(LevelConditionsManager.IsComplete(0, 0, good));
		Assert.False(LevelConditionsManager.IsComplete(0, 0, bad));
		Assert.True(LevelConditionsManager.IsComplete(0, 1, good));
		Assert.False(LevelConditionsManager.IsComplete(0, 1, bad));
		Assert.True(LevelConditionsManager.IsComplete(0, 2, good));
		Assert.False(LevelConditionsManager.IsComplete(0, 2, bad));
		// Normal map 1, HP 0.5; normal map 6, MultiKill 2.
		Assert.True(LevelConditionsManager.IsComplete(1, 1, new LevelStatistics(true, 0, 0.5f, 0f, 0)));
		// The HP condition passes at exactly 0.5 and fails at 0.49; for multi-kill, 2 passes and 1
		// fails.
		Assert.False(LevelConditionsManager.IsComplete(1, 1, new LevelStatistics(true, 0, 0.49f, 0f, 0)));
		Assert.True(LevelConditionsManager.IsComplete(6, 0, new LevelStatistics(true, 0, 0f, 0f, 2)));
		Assert.False(LevelConditionsManager.IsComplete(6, 0, new LevelStatistics(true, 0, 0f, 0f, 1)));
	}

	[Fact]
	public void StarConditionsFollowTheDifficultyTable()
	{
		GameConst.currentDifficulty = MapDifficulty.Hard;
		// Assert.Same checks identity, so GetConditions hands back the difficulty's table object
		// itself rather than a copy.
		Assert.Same(LevelConst.hardConditions, LevelConditionsManager.GetConditions());
		GameConst.currentDifficulty = MapDifficulty.Elite;
		Assert.Same(LevelConst.eliteConditions, LevelConditionsManager.GetConditions());
		GameConst.currentDifficulty = MapDifficulty.Normal;
		// The texts come out as built from the table, including "1Headshot" with no space.
		Assert.Equal(new[] { "Destroy all enemies", "1Headshot", "90s to complete the mission" }, LevelConditionsManager.GetInfos(0));
	}

	[Fact]
	public void LevelRewardReadsCoinsGemsExpCardAndPart()
	{
		MapReward first = LevelRewardConst.GetLevelReward(new Map { index = 0, difficulty = MapDifficulty.Normal });
		Assert.Equal(200, first.coin);
		Assert.Equal(10, first.gem);
		Assert.Equal(ExpCardType.Small, first.expCard.type);
		Assert.Equal(2, first.expCard.count);
		// "金属枪管1": a weapon part, first quality, barrel slot, one piece.
		Assert.Equal(new[] { 0, 0, 0, 1 }, new[] { first.part.type, first.part.quality, first.part.location, first.part.count });

		// Map index 12 on Elite pays 1250 coins, 40 gems and a large EXP card.
		MapReward elite = LevelRewardConst.GetLevelReward(new Map { index = 12, difficulty = MapDifficulty.Elite });
		Assert.Equal(1250, elite.coin);
		Assert.Equal(40, elite.gem);
		Assert.Equal(ExpCardType.Large, elite.expCard.type);
		// "合金枪身1": a weapon part, third quality, body slot.
		Assert.Equal(new[] { 0, 2, 1, 1 }, new[] { elite.part.type, elite.part.quality, elite.part.location, elite.part.count });
		// "强化头盔2" on Normal 29: an armour part, second quality, helmet slot, two pieces.
		UpgradePart part = LevelRewardConst.GetLevelReward(new Map { index = 29, difficulty = MapDifficulty.Normal }).part;
		Assert.Equal(new[] { 1, 1, 0, 2 }, new[] { part.type, part.quality, part.location, part.count });
	}

	[Fact]
	public void PKGroupsFollowTheScoreFloors()
	{
		// A negative score still counts as Copper. The floors are 2500 for Silver, at most 4500
		// for Gold, since 4500 is named Gold, and 6000 for Platinum; 2499 is still Copper.
		Assert.Equal(PKGroup.Copper, PKManager.GetPKGroupType(-1));
		Assert.Equal(PKGroup.Copper, PKManager.GetPKGroupType(2499));
		Assert.Equal(PKGroup.Silver, PKManager.GetPKGroupType(2500));
		Assert.Equal(PKGroup.Gold, PKManager.GetPKGroupType(4600));
		Assert.Equal(PKGroup.Platinum, PKManager.GetPKGroupType(6000));
		// At 3000 (Silver), 1500 more reaches the Gold floor of 4500. At 7000 there is no higher
		// group, so 0 is needed.
		Assert.Equal(1500, PKManager.LevelUpNeedScore(3000));
		Assert.Equal(0, PKManager.LevelUpNeedScore(7000));
		Assert.Equal("Gold Group", PKManager.GetPKGrouplName(4500));
	}

	[Fact]
	public void PKScoreChangeDependsOnGroupAndResult()
	{
		// The change depends on the group of the stored pkRank.point. At 100 (Copper) a win gives
		// +20 and a loss gives 0; at 6500 (Platinum) a win gives +50 and a loss gives −55.
		GameConst.pkRank = new PKRank { point = 100 };
		Assert.Equal(20, PKManager.GetPKResultScore(true));
		Assert.Equal(0, PKManager.GetPKResultScore(false));
		GameConst.pkRank = new PKRank { point = 6500 };
		Assert.Equal(50, PKManager.GetPKResultScore(true));
		Assert.Equal(-55, PKManager.GetPKResultScore(false));
		// 3 wins and 1 loss give 3 / (3 + 1) × 100 = 75; with no games played the result is 0.
		Assert.Equal(75f, PKManager.GetPKWinProbability(3, 1));
		Assert.Equal(0f, PKManager.GetPKWinProbability(0, 0));
	}

	[Fact]
	public void WeaponAndArmourStatsFollowTheirLevel()
	{
		Assert.Equal(100f, EquipmentManager.GetWeaponDamage(0, 0));
		// Level 0 gives 100 and level 59 gives 159, which fits 100 + level.
		Assert.Equal(159f, EquipmentManager.GetWeaponDamage(0, 59));
		Assert.Equal(1940, EquipmentManager.GetWeaponScore(0, 0));
		Assert.Equal(2.6f, EquipmentManager.GetWeaponReloadTime(0, 2));
		// Reload time is compared to 3 decimal places because 2.59 is a float result.
		Assert.Equal(2.59f, EquipmentManager.GetWeaponReloadTime(0, 3), 3);
		Assert.Equal(100f, EquipmentManager.GetArmorHP(0, 0));
		// Armour stats are read from the table at the given arguments; (5, 0) yields 0.
		Assert.Equal(2070f, EquipmentManager.GetArmorHP(4, 2));
		Assert.Equal(0f, EquipmentManager.GetArmorHP(5, 0));
		Assert.Equal(10000, EquipmentManager.GetExpValue(20));
	}
}
