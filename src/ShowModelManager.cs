using UnityEngine;

/// <summary>
/// Shows the weapon models behind the menu and hands out their icons. Drawing is the engine's
/// part; here the shown model is kept by name and each icon is a texture named after its item.
/// </summary>
public class ShowModelManager : MonoBehaviour
{
	private const int ICON_SIZE = 128;

	private static string currentModelName;

	public static void UpdateWeapon()
	{
		currentModelName = EquipmentManager.GetMainWeapon().modelName;
	}

	public static void ChangeTurnCamera(Equipment equipment)
	{
		currentModelName = equipment.modelName;
	}

	public static Texture2D GetTexture(Equipment equipment)
	{
		return NewTexture(equipment.type == (int)EquipmentType.Armor ? GameConst.armorData[equipment.index, 1] : GameConst.weaponData[equipment.index, 3]);
	}

	public static Texture2D GetTexture(Currency currency)
	{
		return NewTexture(currency.isGem ? GameConst.TEXT_GEM : GameConst.TEXT_COIN);
	}

	private static Texture2D NewTexture(string name)
	{
		Texture2D texture = new Texture2D(ICON_SIZE, ICON_SIZE);
		texture.name = name;
		return texture;
	}
}
