/*
 * Shows a rank reward cell: the count as text and an icon texture from ShowModelManager, chosen by
 * the reward ID.
 */
using UnityEngine;

public class ItemRankReward : ItemBasic
{
	private UILabel labelCount;
	private UITexture textureIcon;
	
	private Equipment equipment;
	private Currency currency;
	
	// 상속
	public override void DoInit()
	{
		labelCount = GameTools.GetComponent<UILabel>(gameObject, "Label_Count");
		textureIcon = GameTools.GetComponent<UITexture>(gameObject, "Icon");
	}
	
	// 초기화
	public void Init(int ID, int count)
	{
		Show(ID, count);
	}
	
	// 보여줌
	private void Show(int ID, int count)
	{
		labelCount.text = count.ToString();
		
		// IDs 18, 19 and 20 map to Armor indexes 2, 0 and 1, 24 to a default Currency and 25 to a
		// gem Currency. Any other ID sets only the count and leaves the texture as it was.
		switch (ID)
		{
		case 18:
			equipment = new Equipment();
			equipment.type = (int)EquipmentType.Armor;
			equipment.index = 2;
			textureIcon.mainTexture = ShowModelManager.GetTexture(equipment);
			break;
		case 19:
			equipment = new Equipment();
			equipment.type = (int)EquipmentType.Armor;
			equipment.index = 0;
			textureIcon.mainTexture = ShowModelManager.GetTexture(equipment);
			break;
		case 20:
			equipment = new Equipment();
			equipment.type = (int)EquipmentType.Armor;
			equipment.index = 1;
			textureIcon.mainTexture = ShowModelManager.GetTexture(equipment);
			break;
		case 24:
			currency = new Currency();
			textureIcon.mainTexture = ShowModelManager.GetTexture(currency);
			break;
		case 25:
			currency = new Currency();
			currency.isGem = true;
			textureIcon.mainTexture = ShowModelManager.GetTexture(currency);
			break;
		}
	}
}
