/*
 * Prices are read by index from activeVehicle or activeColor. Opening the pop-up only records
 * whether saved Gold covers the price and which kind is being bought. Purchase subtracts the price
 * and marks the item owned under a key such as Vehicle1.
 */
using UnityEngine;

/// <summary>
/// The main menu's vehicle and colour choice. Gold and what is owned are kept in PlayerPrefs.
/// </summary>
public class VehicleSelection : MonoBehaviour
{
	public int[] vehiclePrices;

	public int[] colorPrices;

	public int activeVehicle;

	public int activeColor;

	public PurchasingPopUp purchasingPopUp;

	public void BuyVehicleBtnClicked()
	{
		OpenPurchasingPopUp(vehiclePrices[activeVehicle], true);
	}

	public void BuyColorBtnClicked()
	{
		OpenPurchasingPopUp(colorPrices[activeColor], false);
	}

	private void OpenPurchasingPopUp(int price, bool purchasingType)
	{
		// With Gold 1500 and a price of 2000, isPurchase is false; with Gold equal to the price,
		// it is true.
		purchasingPopUp.isPurchase = PlayerPrefs.GetInt("Gold", 0) >= price;
		purchasingPopUp.PurchasingType = purchasingType;
		purchasingPopUp.gameObject.SetActive(true);
	}

	public void PurchaseActiveVehicle()
	{
		Purchase(vehiclePrices[activeVehicle], "Vehicle" + activeVehicle);
	}

	public void PurchaseActiveColor()
	{
		Purchase(colorPrices[activeColor], "Color" + activeColor);
	}

	private void Purchase(int price, string item)
	{
		PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold", 0) - price);
		PlayerPrefs.SetInt(item, 1);
	}
}
