using UnityEngine;

public class LevelGift {
	public int type;

	/// <summary>
	/// The type of the hint.
	/// </summary>
	public HintType hintType;

	/// <summary>
	/// 概率 最高为100，最低为0
	/// </summary>
	public int probability;
	public int count;

	public bool isSelected = false;

	public LevelGift(){}
	/// <summary>
	/// probability arrives as a 0 to 1 fraction and is stored scaled by 100, so 0.5 is kept as 50.
	/// </summary>
	public LevelGift(int type, float probability, int count, HintType ht){
		this.type = type;
		this.probability = GameTools.Float2Int(probability * 100f);
		this.count = count;
		this.hintType = ht;
	}
}
