/*
 * On start the store panel plays its slide-in tween and fills each gold price label from the
 * Google Play inventory. If details are missing it uses a fixed price instead. Purchases go
 * through IntegrationManager by product id.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Store : MonoBehaviour
{
	public TweenPosition tweenPos;

	public int[] PriceVales = new int[3]
	{
		3,
		5,
		7
	};

	public Text[] goldPrices;

	private void Start()
	{
		tweenPos.enabled = true;
		tweenPos.ResetToBeginning();
		tweenPos.PlayForward();
		SetServerValues();
	}

	private void SetServerValues()
	{
		print("server values");
		for (int i = 0; i < IntegrationManager.Instance.inappsManager.Consumable.Length; i++)
		{
			GoogleProductTemplate googleProductTemplate = AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails(IntegrationManager.Instance.inappsManager.Consumable[i].BundleID);
			if (googleProductTemplate != null)
			{
				goldPrices[i].text = googleProductTemplate.LocalizedPrice;
			}
			else
			{
				// With a PriceVales value of 3 this gives "3.99$". goldPrices and PriceVales need
				// at least as many entries as Consumable.
				goldPrices[i].text = PriceVales[i] + ".99$";
			}
		}
	}

	private void Update()
	{
	}

	public void BackBtnClicked()
	{
		// In MainMenu the store is destroyed. Elsewhere it is only hidden, so it can be shown
		// again.
		if (SceneManager.GetActiveScene().name == "MainMenu")
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
		else
		{
			base.gameObject.SetActive(false);
		}
	}

	public void Back_BtnClicked()
	{
		base.gameObject.SetActive(false);
	}

	public void CurrencyPack(string val)
	{
		IntegrationManager.Instance.PurchaseConsumable(val);
	}
}
