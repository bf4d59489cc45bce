/*
 * Opens a currency shop popup that builds one Item_Currency per row of GameConst.currencyData and
 * sets the player invincible while it is open. Closing it restores time, clears invincibility and
 * destroys the popup.
 */
using UnityEngine;

public class PopupCurrencyShop : MonoBehaviour
{
    private GameObject itemParent;

    private void Awake()
    {
        itemParent = transform.FindChild("Items").gameObject;
        GameTools.SetButton(gameObject, "BackGround/Button_Close", OnButtonClose);

        GameConst.isInvincible = true;
        Show();
    }

    private void Show()
    {
        Currency currency;
        string[,] data = GameConst.currencyData;

        for (int i = 0; i < data.GetLength(0); i++)
        {
            // Row columns are read as int, int and bool; the row number becomes the currency index
            // and item name.
            currency = new Currency(i, GameTools.String2Int(data[i, 0]), GameTools.String2Int(data[i, 1]), GameTools.String2Bool(data[i, 2]));
            ItemCurrency item = UIManager.GetInstance().LoadItem("Item_Currency", itemParent).GetComponent<ItemCurrency>();
            item.Init(currency);
            item.name = GameTools.IndexToName(currency.index);
        }
    }

    private void OnButtonClose()
    {
        GameTools.RecoverTime();
        GameConst.isInvincible = false;
        Destroy(gameObject);
    }
}
