using UnityEngine;

/// <summary>
/// Holds either a hint type with a count or an equipment; each constructor sets only its own fields
/// and leaves the rest at defaults.
/// </summary>
public class Hint {
	/// <summary>
	/// Gets the type.
	/// </summary>
	public HintType type;
	public int count;

	/// <summary>
	/// Gets the hint equipment.
	/// </summary>
	public Equipment equipment;

	public Hint(){

	}

	public Hint(HintType type, int count){
		this.type = type;
		this.count = count;
	}

	public Hint(Equipment equipment){
		this.equipment = equipment;
	}
}
