/*
 * Selects the per-map condition table for GameConst.currentDifficulty and answers two questions
 * about one map's row: which three goal texts to show (GetInfos) and whether one goal was met by a
 * finished level's LevelStatistics (IsComplete). Both call GetConditions on every use, so a
 * difficulty change applies from the next call.
 */
using UnityEngine;

public class LevelConditionsManager : MonoBehaviour {

	private const int INDEX_COUNT = 1;
	private const int INDEX_INFO = 2;

	private const int LENTH_OF_ONE_CONDITION = 3;

	public LevelConditionsManager(){}

	/// <summary>
	/// Any difficulty outside the three cases keeps the Normal table assigned before the switch.
	/// </summary>
	public static string[][] GetConditions(){
		string[][] conditions = LevelConst.normalConditions;
		switch(GameConst.currentDifficulty){
			case MapDifficulty.Normal :
				conditions = LevelConst.normalConditions;
				break;
			case MapDifficulty.Hard :
				conditions = LevelConst.hardConditions;
				break;
			case MapDifficulty.Elite :
				conditions = LevelConst.eliteConditions;
				break;
			default:
				break;
		}

		return conditions;
	}

	/// <summary>
	/// Reads offsets 2, 5 and 8, the display text of each of the row's three triples.
	/// </summary>
	public static string[] GetInfos(int mapIndex){
		string[] conditions = GetConditions()[mapIndex];
		string info1 = conditions[INDEX_INFO + LENTH_OF_ONE_CONDITION * 0];
		string info2 = conditions[INDEX_INFO + LENTH_OF_ONE_CONDITION * 1];
		string info3 = conditions[INDEX_INFO + LENTH_OF_ONE_CONDITION * 2];
		return new string[]{info1, info2, info3};
	}

	/// <summary>
	/// valueIndex picks the triple, so for valueIndex 1 the type is at offset 3 and the threshold
	/// at 4. Enum.Parse throws ArgumentException for a name that is not a LevelConditionType
	/// member. Time passes when useTime is at or under its limit; HeadShot, HP and MultiKill pass
	/// when the statistic is at or over it.
	/// </summary>
	public static bool IsComplete(int mapIndex, int valueIndex, LevelStatistics data)
	{
		string[] condition = GetConditions()[mapIndex];
		string condType = condition[valueIndex * LENTH_OF_ONE_CONDITION + 0];
		LevelConditionType type = (LevelConditionType)System.Enum.Parse(typeof(LevelConditionType), condType);
		switch (type) {
		case LevelConditionType.KillAll:
			return data.killAll;
		case LevelConditionType.HeadShot:
			return data.headShot >= GameTools.String2Int(condition[valueIndex * LENTH_OF_ONE_CONDITION + 1]);
		case LevelConditionType.HP:
			return data.HP >= GameTools.String2Float(condition[valueIndex * LENTH_OF_ONE_CONDITION + 1]);
		case LevelConditionType.Time:
			return data.useTime <= GameTools.String2Float(condition[valueIndex * LENTH_OF_ONE_CONDITION + 1]);
		case LevelConditionType.MultiKill:
			return data.multiKill >= GameTools.String2Int(condition[valueIndex * LENTH_OF_ONE_CONDITION + 1]);
		default:
			return false;
		}
	}
}
