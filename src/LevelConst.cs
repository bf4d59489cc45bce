/*
 * Holds, for each difficulty, one row per map of level conditions that
 * LevelConditionsManager.GetConditions chooses between and that IsComplete and GetInfos read. Each
 * row is nine strings forming three triples of enum name, threshold and display text, so condition
 * k of a row sits at offsets 3k, 3k+1 and 3k+2; for k = 2 that is offsets 6, 7 and 8. The enum
 * names come from LevelConditionType.ToString(), which yields the member name that Enum.Parse
 * turns back into the same value, so the two sides stay in step if a member is renamed. A fourth
 * table holds bare rows of three display strings.
 */
using UnityEngine;

/// <summary>
/// Holds only static fields, initialised before the type is first used. The tables are plain
/// mutable arrays, and GetConditions returns these same array references rather than copies, so
/// writing into a row obtained from there changes it for every later caller in the process.
/// </summary>
public class LevelConst {

	/// <summary>
	/// Instances carry no state of their own; all data is reached through the static fields.
	/// </summary>
	public LevelConst() { }

	/// <summary>
	/// Normal-difficulty table with 35 rows, so valid map indexes are 0 to 34; a larger index makes
	/// the row lookup in GetInfos or IsComplete throw IndexOutOfRangeException. Thresholds are
	/// parsed only when IsComplete reaches them: HeadShot and MultiKill as integer counts the
	/// statistic must reach or exceed, HP as a fraction such as 0.5 that data.HP must reach or
	/// exceed, and Time in seconds that useTime must not exceed. KillAll carries "0", which
	/// IsComplete never reads. Example: row 0, condition 1 is HeadShot with "1", met once headShot
	/// is 1 or more.
	/// </summary>
	public static string[][] normalConditions =
	{
		new string[]{LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies", 
			LevelConditionType.HeadShot.ToString(), "1", "1Headshot", 
			LevelConditionType.Time.ToString(), "90", "90s to complete the mission"},

		new string[]{LevelConditionType.Time.ToString(), "90", "90s to complete the mission", 
			LevelConditionType.HP.ToString(), "0.5", "HP more than50 %", 
			LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies"},

		new string[]{LevelConditionType.Time.ToString(), "90", "90s to complete the mission", 
			LevelConditionType.HeadShot.ToString(), "2", "2Headshot", 
			LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies"},

		new string[]{LevelConditionType.HP.ToString(), "0.9", "HP more than90 %", 
			LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies", 
			LevelConditionType.Time.ToString(), "60", "60s to complete the mission"},

		new string[]{LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies", 
			LevelConditionType.Time.ToString(), "90", "90s to complete the mission", 
			LevelConditionType.HP.ToString(), "0.5", "HP more than50 %"},

		new string[]{LevelConditionType.Time.ToString(), "90", "90s to complete the mission", 
			LevelConditionType.HeadShot.ToString(), "2", "2Headshot", 
			LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies"},

		new string[]{LevelConditionType.MultiKill.ToString(), "2", "2COMBO", 
			LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies", 
			LevelConditionType.Time.ToString(), "80", "80s to complete the mission"},

		new string[]{LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies", 
			LevelConditionType.HeadShot.ToString(), "2", "2Headshot", 
			LevelConditionType.MultiKill.ToString(), "2", "2COMBO"},

		new string[]{LevelConditionType.HP.ToString(), "0.9", "HP more than90 %", 
			LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies", 
			LevelConditionType.Time.ToString(), "60", "60s to complete the mission"},

		new string[]{LevelConditionType.HeadShot.ToString(), "4", "4Headshot", 
			LevelConditionType.HP.ToString(), "0.6", "HP more than60 %", 
			LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies"},

		new string[]{LevelConditionType.HeadShot.ToString(), "3", "3Headshot", 
			LevelConditionType.Time.ToString(), "90", "90s to complete the mission", 
			LevelConditionType.HP.ToString(), "0.5", "HP more than50 %"},

		new string[]{LevelConditionType.HP.ToString(), "0.8", "HP more than80 %", 
			LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies", 
			LevelConditionType.HeadShot.ToString(), "3", "3Headshot"},

		new string[]{LevelConditionType.Time.ToString(), "90", "90s to complete the mission", 
			LevelConditionType.HeadShot.ToString(), "3", "3Headshot", 
			LevelConditionType.HP.ToString(), "0.8", "HP more than80 %"},

		new string[]{LevelConditionType.Time.ToString(), "80", "80s to complete the mission", 
			LevelConditionType.HP.ToString(), "0.7", "HP more than70 %", 
			LevelConditionType.HeadShot.ToString(), "3", "3Headshot"},

		new string[]{LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies", 
			LevelConditionType.MultiKill.ToString(), "3", "3COMBO", 
			LevelConditionType.Time.ToString(), "90", "90s to complete the mission"},

		new string[]{LevelConditionType.HP.ToString(), "0.9", "HP more than90 %", 
			LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies", 
			LevelConditionType.Time.ToString(), "60", "60s to complete the mission"},

		new string[]{LevelConditionType.HeadShot.ToString(), "3", "3Headshot", 
			LevelConditionType.HP.ToString(), "0.7", "HP more than70 %", 
			LevelConditionType.MultiKill.ToString(), "3", "3COMBO"},

		new string[]{LevelConditionType.HP.ToString(), "0.6", "HP more than60 %", 
			LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies", 
			LevelConditionType.HeadShot.ToString(), "3", "3Headshot"},

		new string[]{LevelConditionType.HeadShot.ToString(), "3", "3Headshot", 
			LevelConditionType.MultiKill.ToString(), "3", "3COMBO", 
			LevelConditionType.Time.ToString(), "80", "80s to complete the mission"},

		new string[]{LevelConditionType.HP.ToString(), "0.9", "HP more than90 %", 
			LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies", 
			LevelConditionType.Time.ToString(), "60", "60s to complete the mission"},

		new string[]{LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies", 
			LevelConditionType.HeadShot.ToString(), "4", "4Headshot", 
			LevelConditionType.MultiKill.ToString(), "3", "3COMBO"},

		new string[]{LevelConditionType.HeadShot.ToString(), "3", "3Headshot", 
			LevelConditionType.Time.ToString(), "90", "90s to complete the mission", 
			LevelConditionType.HP.ToString(), "0.5", "HP more than50 %"},

		new string[]{LevelConditionType.Time.ToString(), "90", "90s to complete the mission", 
			LevelConditionType.HeadShot.ToString(), "4", "4Headshot", 
			LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies"},

		new string[]{LevelConditionType.MultiKill.ToString(), "3", "3COMBO", 
			LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies", 
			LevelConditionType.Time.ToString(), "80", "80s to complete the mission"},

		new string[]{LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies", 
			LevelConditionType.HeadShot.ToString(), "3", "3Headshot", 
			LevelConditionType.MultiKill.ToString(), "3", "3COMBO"},

		new string[]{LevelConditionType.HeadShot.ToString(), "4", "4Headshot", 
			LevelConditionType.HP.ToString(), "0.7", "HP more than70 %", 
			LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies"},

		new string[]{LevelConditionType.HeadShot.ToString(), "3", "3Headshot", 
			LevelConditionType.Time.ToString(), "90", "90s to complete the mission", 
			LevelConditionType.HP.ToString(), "0.8", "HP more than80 %"},

		new string[]{LevelConditionType.HP.ToString(), "0.6", "HP more than60 %", 
			LevelConditionType.Time.ToString(), "80", "80s to complete the mission", 
			LevelConditionType.HeadShot.ToString(), "3", "3Headshot"},

		new string[]{LevelConditionType.HP.ToString(), "0.9", "HP more than90 %", 
			LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies", 
			LevelConditionType.Time.ToString(), "60", "60s to complete the mission"},

		new string[]{LevelConditionType.Time.ToString(), "90", "90s to complete the mission", 
			LevelConditionType.HeadShot.ToString(), "2", "2Headshot", 
			LevelConditionType.HP.ToString(), "0.8", "HP more than80 %"},

		new string[]{LevelConditionType.Time.ToString(), "80", "80s to complete the mission", 
			LevelConditionType.HP.ToString(), "0.7", "HP more than70 %", 
			LevelConditionType.HeadShot.ToString(), "4", "4Headshot"},

		new string[]{LevelConditionType.HP.ToString(), "0.9", "HP more than90 %", 
			LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies", 
			LevelConditionType.Time.ToString(), "90", "90s to complete the mission"},

		new string[]{LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies", 
			LevelConditionType.HP.ToString(), "0.7", "HP more than70 %", 
			LevelConditionType.MultiKill.ToString(), "3", "3COMBO"},

		new string[]{LevelConditionType.HP.ToString(), "0.8", "HP more than80 %", 
			LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies", 
			LevelConditionType.HeadShot.ToString(), "3", "3Headshot"},

		new string[]{LevelConditionType.HeadShot.ToString(), "3", "3Headshot", 
			LevelConditionType.HP.ToString(), "0.7", "HP more than70 %", 
			LevelConditionType.Time.ToString(), "80", "80s to complete the mission"}};

	/// <summary>
	/// Hard-difficulty table, selected when the current difficulty is Hard, with the same 35-row,
	/// nine-string layout, so the same index range 0 to 34 applies to all three tables. Headshot
	/// counts here reach 5 and time limits go down to 70 seconds. Because the display text is
	/// written by hand beside each threshold, changing a number means changing the text in the same
	/// triple too, or GetInfos will show a goal that IsComplete does not check. Example: row 5,
	/// condition 0 is Time with "70", met when useTime is 70 or less.
	/// </summary>
	public static string[][] hardConditions =
	{
		new string[]{LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies", 
			LevelConditionType.HeadShot.ToString(), "2", "2Headshot", 
			LevelConditionType.HP.ToString(), "0.6", "HP more than60 %"},

		new string[]{LevelConditionType.HeadShot.ToString(), "3", "3Headshot", 
			LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies", 
			LevelConditionType.HP.ToString(), "0.6", "HP more than60 %"},

		new string[]{LevelConditionType.HeadShot.ToString(), "3", "3Headshot", 
			LevelConditionType.Time.ToString(), "80", "80s to complete the mission", 
			LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies"},

		new string[]{LevelConditionType.HP.ToString(), "0.9", "HP more than90 %", 
			LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies", 
			LevelConditionType.Time.ToString(), "60", "60s to complete the mission"},

		new string[]{LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies", 
			LevelConditionType.HP.ToString(), "0.5", "HP more than50 %", 
			LevelConditionType.Time.ToString(), "80", "80s to complete the mission"},

		new string[]{LevelConditionType.Time.ToString(), "70", "70s to complete the mission", 
			LevelConditionType.HeadShot.ToString(), "4", "4Headshot", 
			LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies"},

		new string[]{LevelConditionType.Time.ToString(), "70", "70s to complete the mission", 
			LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies", 
			LevelConditionType.MultiKill.ToString(), "3", "3COMBO"},

		new string[]{LevelConditionType.HeadShot.ToString(), "3", "3Headshot", 
			LevelConditionType.Time.ToString(), "80", "80s to complete the mission", 
			LevelConditionType.MultiKill.ToString(), "3", "3COMBO"},

		new string[]{LevelConditionType.HP.ToString(), "0.9", "HP more than90 %", 
			LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies", 
			LevelConditionType.Time.ToString(), "60", "60s to complete the mission"},

		new string[]{LevelConditionType.HP.ToString(), "0.7", "HP more than70 %", 
			LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies", 
			LevelConditionType.HeadShot.ToString(), "5", "5Headshot"},

		new string[]{LevelConditionType.HP.ToString(), "0.6", "HP more than60 %", 
			LevelConditionType.HeadShot.ToString(), "4", "4Headshot", 
			LevelConditionType.Time.ToString(), "80", "80s to complete the mission"},

		new string[]{LevelConditionType.HeadShot.ToString(), "4", "4Headshot", 
			LevelConditionType.HP.ToString(), "0.8", "HP more than80 %", 
			LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies"},

		new string[]{LevelConditionType.HP.ToString(), "0.8", "HP more than80 %", 
			LevelConditionType.Time.ToString(), "80", "80s to complete the mission", 
			LevelConditionType.HeadShot.ToString(), "4", "4Headshot"},

		new string[]{LevelConditionType.HP.ToString(), "0.8", "HP more than80 %", 
			LevelConditionType.Time.ToString(), "70", "70s to complete the mission", 
			LevelConditionType.HeadShot.ToString(), "4", "4Headshot"},

		new string[]{LevelConditionType.MultiKill.ToString(), "4", "4COMBO", 
			LevelConditionType.Time.ToString(), "80", "80s to complete the mission", 
			LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies"},

		new string[]{LevelConditionType.HP.ToString(), "0.9", "HP more than90 %", 
			LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies", 
			LevelConditionType.Time.ToString(), "60", "60s to complete the mission"},

		new string[]{LevelConditionType.HP.ToString(), "0.8", "HP more than80 %", 
			LevelConditionType.MultiKill.ToString(), "3", "3COMBO", 
			LevelConditionType.HeadShot.ToString(), "4", "4Headshot"},

		new string[]{LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies", 
			LevelConditionType.HeadShot.ToString(), "4", "4Headshot", 
			LevelConditionType.HP.ToString(), "0.7", "HP more than70 %"},

		new string[]{LevelConditionType.MultiKill.ToString(), "3", "3COMBO", 
			LevelConditionType.Time.ToString(), "70", "70s to complete the mission", 
			LevelConditionType.HeadShot.ToString(), "4", "4Headshot"},

		new string[]{LevelConditionType.HP.ToString(), "0.9", "HP more than90 %", 
			LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies", 
			LevelConditionType.Time.ToString(), "60", "60s to complete the mission"},

		new string[]{LevelConditionType.HeadShot.ToString(), "4", "4Headshot", 
			LevelConditionType.MultiKill.ToString(), "3", "3COMBO", 
			LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies"},

		new string[]{LevelConditionType.Time.ToString(), "80", "80s to complete the mission", 
			LevelConditionType.HP.ToString(), "0.7", "HP more than70 %", 
			LevelConditionType.HeadShot.ToString(), "5", "5Headshot"},

		new string[]{LevelConditionType.HeadShot.ToString(), "5", "5Headshot", 
			LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies", 
			LevelConditionType.Time.ToString(), "70", "70s to complete the mission"},

		new string[]{LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies", 
			LevelConditionType.Time.ToString(), "70", "70s to complete the mission", 
			LevelConditionType.MultiKill.ToString(), "4", "4COMBO"},

		new string[]{LevelConditionType.HeadShot.ToString(), "5", "5Headshot", 
			LevelConditionType.MultiKill.ToString(), "3", "3COMBO", 
			LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies"},

		new string[]{LevelConditionType.HP.ToString(), "0.8", "HP more than80 %", 
			LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies", 
			LevelConditionType.HeadShot.ToString(), "5", "5Headshot"},

		new string[]{LevelConditionType.Time.ToString(), "80", "80s to complete the mission", 
			LevelConditionType.HP.ToString(), "0.7", "HP more than70 %", 
			LevelConditionType.HeadShot.ToString(), "4", "4Headshot"},

		new string[]{LevelConditionType.Time.ToString(), "80", "80s to complete the mission", 
			LevelConditionType.HeadShot.ToString(), "4", "4Headshot", 
			LevelConditionType.HP.ToString(), "0.7", "HP more than70 %"},

		new string[]{LevelConditionType.HP.ToString(), "0.9", "HP more than90 %", 
			LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies", 
			LevelConditionType.Time.ToString(), "60", "60s to complete the mission"},

		new string[]{LevelConditionType.HeadShot.ToString(), "5", "5Headshot", 
			LevelConditionType.HP.ToString(), "0.8", "HP more than80 %", 
			LevelConditionType.Time.ToString(), "90", "90s to complete the mission"},

		new string[]{LevelConditionType.HP.ToString(), "0.8", "HP more than80 %", 
			LevelConditionType.HeadShot.ToString(), "5", "5Headshot", 
			LevelConditionType.Time.ToString(), "70", "70s to complete the mission"},

		new string[]{LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies", 
			LevelConditionType.Time.ToString(), "80", "80s to complete the mission", 
			LevelConditionType.HP.ToString(), "0.9", "HP more than90 %"},

		new string[]{LevelConditionType.HP.ToString(), "0.8", "HP more than80 %", 
			LevelConditionType.MultiKill.ToString(), "4", "4COMBO", 
			LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies"},

		new string[]{LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies", 
			LevelConditionType.HeadShot.ToString(), "4", "4Headshot", 
			LevelConditionType.HP.ToString(), "0.8", "HP more than80 %"},

		new string[]{LevelConditionType.HP.ToString(), "0.8", "HP more than80 %", 
			LevelConditionType.Time.ToString(), "70", "70s to complete the mission", 
			LevelConditionType.HeadShot.ToString(), "4", "4Headshot"}};

	/// <summary>
	/// Elite-difficulty table, used when the current difficulty is Elite, again 35 rows of three
	/// triples. Its thresholds go further than the other two tables: headshot counts up to 6, combo
	/// counts up to 5, HP at 0.9 in most rows that use it, and a time limit as low as 50 seconds.
	/// Example: row 6 is MultiKill "4", KillAll "0", Time "50"; IsComplete with valueIndex 2 reads
	/// the type at offset 6 and the threshold "50" at offset 7, and passes only if useTime is 50 or
	/// less.
	/// </summary>
	public static string[][] eliteConditions =
	{
		new string[]{LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies", 
			LevelConditionType.HeadShot.ToString(), "5", "5Headshot", 
			LevelConditionType.HP.ToString(), "0.7", "HP more than70 %"},

		new string[]{LevelConditionType.HeadShot.ToString(), "4", "4Headshot", 
			LevelConditionType.HP.ToString(), "0.8", "HP more than80 %", 
			LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies"},

		new string[]{LevelConditionType.Time.ToString(), "60", "60s to complete the mission", 
			LevelConditionType.HeadShot.ToString(), "5", "5Headshot", 
			LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies"},

		new string[]{LevelConditionType.HP.ToString(), "0.9", "HP more than90 %", 
			LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies", 
			LevelConditionType.Time.ToString(), "60", "60s to complete the mission"},

		new string[]{LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies", 
			LevelConditionType.Time.ToString(), "60", "60s to complete the mission", 
			LevelConditionType.HP.ToString(), "0.7", "HP more than70 %"},

		new string[]{LevelConditionType.Time.ToString(), "60", "60s to complete the mission", 
			LevelConditionType.HeadShot.ToString(), "6", "6Headshot", 
			LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies"},

		new string[]{LevelConditionType.MultiKill.ToString(), "4", "4COMBO", 
			LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies", 
			LevelConditionType.Time.ToString(), "50", "50s to complete the mission"},

		new string[]{LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies", 
			LevelConditionType.HeadShot.ToString(), "5", "5Headshot", 
			LevelConditionType.MultiKill.ToString(), "3", "3COMBO"},

		new string[]{LevelConditionType.HP.ToString(), "0.9", "HP more than90 %", 
			LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies", 
			LevelConditionType.Time.ToString(), "60", "60s to complete the mission"},

		new string[]{LevelConditionType.HeadShot.ToString(), "5", "5Headshot", 
			LevelConditionType.HP.ToString(), "0.9", "HP more than90 %", 
			LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies"},

		new string[]{LevelConditionType.HeadShot.ToString(), "4", "4Headshot", 
			LevelConditionType.Time.ToString(), "60", "60s to complete the mission", 
			LevelConditionType.HP.ToString(), "0.9", "HP more than90 %"},

		new string[]{LevelConditionType.HP.ToString(), "0.9", "HP more than90 %", 
			LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies", 
			LevelConditionType.HeadShot.ToString(), "5", "5Headshot"},

		new string[]{LevelConditionType.Time.ToString(), "60", "60s to complete the mission", 
			LevelConditionType.HeadShot.ToString(), "5", "5Headshot", 
			LevelConditionType.HP.ToString(), "0.9", "HP more than90 %"},

		new string[]{LevelConditionType.Time.ToString(), "60", "60s to complete the mission", 
			LevelConditionType.HP.ToString(), "0.9", "HP more than90 %", 
			LevelConditionType.HeadShot.ToString(), "5", "5Headshot"},

		new string[]{LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies", 
			LevelConditionType.MultiKill.ToString(), "4", "4COMBO", 
			LevelConditionType.Time.ToString(), "60", "60s to complete the mission"},

		new string[]{LevelConditionType.HP.ToString(), "0.9", "HP more than90 %", 
			LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies", 
			LevelConditionType.Time.ToString(), "60", "60s to complete the mission"},

		new string[]{LevelConditionType.HeadShot.ToString(), "5", "5Headshot", 
			LevelConditionType.HP.ToString(), "0.9", "HP more than90 %", 
			LevelConditionType.MultiKill.ToString(), "4", "4COMBO"},

		new string[]{LevelConditionType.HP.ToString(), "0.9", "HP more than90 %", 
			LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies", 
			LevelConditionType.HeadShot.ToString(), "5", "5Headshot"},

		new string[]{LevelConditionType.HeadShot.ToString(), "5", "5Headshot", 
			LevelConditionType.MultiKill.ToString(), "3", "3COMBO", 
			LevelConditionType.Time.ToString(), "60", "60s to complete the mission"},

		new string[]{LevelConditionType.HP.ToString(), "0.9", "HP more than90 %", 
			LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies", 
			LevelConditionType.Time.ToString(), "60", "60s to complete the mission"},

		new string[]{LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies", 
			LevelConditionType.HeadShot.ToString(), "5", "5Headshot", 
			LevelConditionType.MultiKill.ToString(), "3", "3COMBO"},

		new string[]{LevelConditionType.HeadShot.ToString(), "6", "6Headshot", 
			LevelConditionType.Time.ToString(), "60", "60s to complete the mission", 
			LevelConditionType.HP.ToString(), "0.9", "HP more than90 %"},

		new string[]{LevelConditionType.Time.ToString(), "60", "60s to complete the mission", 
			LevelConditionType.HeadShot.ToString(), "6", "6Headshot", 
			LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies"},

		new string[]{LevelConditionType.MultiKill.ToString(), "5", "5COMBO", 
			LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies", 
			LevelConditionType.Time.ToString(), "60", "60s to complete the mission"},

		new string[]{LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies", 
			LevelConditionType.HeadShot.ToString(), "6", "6Headshot", 
			LevelConditionType.MultiKill.ToString(), "4", "4COMBO"},

		new string[]{LevelConditionType.HeadShot.ToString(), "6", "6Headshot", 
			LevelConditionType.HP.ToString(), "0.9", "HP more than90 %", 
			LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies"},

		new string[]{LevelConditionType.HeadShot.ToString(), "5", "5Headshot", 
			LevelConditionType.Time.ToString(), "90", "90s to complete the mission", 
			LevelConditionType.HP.ToString(), "0.9", "HP more than90 %"},

		new string[]{LevelConditionType.HP.ToString(), "0.8", "HP more than80 %", 
			LevelConditionType.Time.ToString(), "70", "70s to complete the mission", 
			LevelConditionType.HeadShot.ToString(), "6", "6Headshot"},

		new string[]{LevelConditionType.HP.ToString(), "0.9", "HP more than90 %", 
			LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies", 
			LevelConditionType.Time.ToString(), "60", "60s to complete the mission"},

		new string[]{LevelConditionType.Time.ToString(), "90", "90s to complete the mission", 
			LevelConditionType.HeadShot.ToString(), "6", "6Headshot", 
			LevelConditionType.HP.ToString(), "0.9", "HP more than90 %"},

		new string[]{LevelConditionType.Time.ToString(), "60", "60s to complete the mission", 
			LevelConditionType.HP.ToString(), "0.9", "HP more than90 %", 
			LevelConditionType.HeadShot.ToString(), "6", "6Headshot"},

		new string[]{LevelConditionType.HP.ToString(), "0.9", "HP more than90 %", 
			LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies", 
			LevelConditionType.Time.ToString(), "60", "60s to complete the mission"},

		new string[]{LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies", 
			LevelConditionType.HP.ToString(), "0.9", "HP more than90 %", 
			LevelConditionType.MultiKill.ToString(), "5", "5COMBO"},

		new string[]{LevelConditionType.HP.ToString(), "0.9", "HP more than90 %", 
			LevelConditionType.KillAll.ToString(), "0", "Destroy all enemies", 
			LevelConditionType.HeadShot.ToString(), "5", "5Headshot"},

		new string[]{LevelConditionType.HeadShot.ToString(), "5", "5Headshot", 
			LevelConditionType.HP.ToString(), "0.9", "HP more than90 %", 
			LevelConditionType.Time.ToString(), "60", "60s to complete the mission"}};

	/// <summary>
	/// Thirty-five rows of three display strings with no types or thresholds, in the same shape as
	/// the array GetInfos returns. GetInfos does not read this table; it takes its strings from
	/// offsets 2, 5 and 8 of whichever condition table the difficulty selects, so the text shown
	/// through GetInfos is governed by those tables, and editing a string here leaves that text
	/// unchanged.
	/// </summary>
	public static string[][] Text =
		{new string[]{"Destroy all enemies", "1Headshot",
			"HP more than50 %"},
		new string[]{"2Headshot", "HP more than50 %",
			"Destroy all enemies"},
		new string[]{"90s to complete the mission", "2Headshot",
			"Destroy all enemies"},
		new string[]{"HP more than90 %", "Destroy all enemies",
			"30s to complete the mission"},
		new string[]{"Destroy all enemies", "90s to complete the mission",
			"HP more than50 %"},
		new string[]{"90s to complete the mission", "2Headshot",
			"Destroy all enemies"},
		new string[]{"2COMBO", "Destroy all enemies",
			"80s to complete the mission"},
		new string[]{"Destroy all enemies", "2Headshot","2COMBO"},
		new string[]{"HP more than90 %", "Destroy all enemies",
			"30s to complete the mission"},
		new string[]{"4Headshot", "HP more than60 %",
			"Destroy all enemies"},
		new string[]{"3Headshot", "90s to complete the mission",
			"HP more than50 %"},
		new string[]{"HP more than80 %", "Destroy all enemies",
			"3Headshot"},
		new string[]{"90s to complete the mission", "3Headshot",
			"HP more than80 %"},
		new string[]{"80s to complete the mission", "HP more than70 %",
			"3Headshot"},
		new string[]{"Destroy all enemies", "3COMBO", "90s to complete the mission"},
		new string[]{"HP more than90 %", "Destroy all enemies",
			"30s to complete the mission"},
		new string[]{"3Headshot", "HP more than70 %","3COMBO"},
		new string[]{"HP more than60 %", "Destroy all enemies",
			"3Headshot"},
		new string[]{"3Headshot", "3COMBO","80s to complete the mission"},
		new string[]{"HP more than90 %", "Destroy all enemies",
			"30s to complete the mission"},
		new string[]{"Destroy all enemies", "4Headshot", "3COMBO"},
		new string[]{"3Headshot", "90s to complete the mission",
			"HP more than50 %"},
		new string[]{"90s to complete the mission", "4Headshot",
			"Destroy all enemies"},
		new string[]{"3COMBO", "Destroy all enemies",
			"80s to complete the mission"},
		new string[]{"Destroy all enemies", "3Headshot","3COMBO"},
		new string[]{"4Headshot", "HP more than70 %", "Destroy all enemies"},
		new string[]{"3Headshot", "90s to complete the mission",
			"HP more than80 %"},
		new string[]{"HP more than60 %", "80s to complete the mission",
			"3Headshot"},
		new string[]{"HP more than90 %", "Destroy all enemies",
			"30s to complete the mission"},
		new string[]{"90s to complete the mission", "2Headshot",
			"HP more than80 %"},
		new string[]{"80s to complete the mission", "HP more than70 %",
			"4Headshot"},
		new string[]{"HP more than90 %", "Destroy all enemies",
			"90s to complete the mission"},
		new string[]{"Destroy all enemies", "HP more than70 %",
			"3COMBO"},
		new string[]{"HP more than80 %", "Destroy all enemies",
			"3Headshot"},
		new string[]{"3Headshot", "HP more than70 %",
			"80s to complete the mission"}};
}
