/*
 * A dialog that either confirms a purchase or warns about too little gold, set from isPurchase
 * each time it is enabled. Yes buys through the scene's VehicleSelection: the vehicle when
 * PurchasingType is true, the color otherwise. Yes, No and Back hide the popup, and Store opens
 * the store popup.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PurchasingPopUp : MonoBehaviour
{
	public bool isPurchase;

	public bool PurchasingType;

	public Text msg;

	public Text title;

	public GameObject noBtn;

	public GameObject yesBtn;

	public GameObject backBtn;

	public GameObject storeBtn;

	public GameObject storePop;

	/// <summary>
	/// OnEnable runs on every activation, so callers must set isPurchase and PurchasingType before
	/// activating the popup.
	/// </summary>
	private void OnEnable()
	{
		PopUpInit();
		print("isPurchasing " + isPurchase);
	}

	private void PopUpInit()
	{
		if (isPurchase)
		{
			noBtn.SetActive(true);
			yesBtn.SetActive(true);
			backBtn.SetActive(false);
			storeBtn.SetActive(false);
			msg.text = "Are You Sure ?";
			title.text = "Confirmation";
		}
		else
		{
			noBtn.SetActive(false);
			yesBtn.SetActive(false);
			backBtn.SetActive(true);
			storeBtn.SetActive(true);
			msg.text = "Not Enough Gold To Buy This \n Go To Store";
			title.text = "Warning";
		}
	}

	public void NoBtnClicked()
	{
		BackBtnClicked();
	}

	public void YesBtnClicked()
	{
		if (PurchasingType)
		{
			UnityEngine.Object.FindObjectOfType<VehicleSelection>().PurchaseActiveVehicle();
		}
		else
		{
			UnityEngine.Object.FindObjectOfType<VehicleSelection>().PurchaseActiveColor();
		}
		BackBtnClicked();
	}

	public void BackBtnClicked()
	{
		base.gameObject.SetActive(false);
	}

	public void StoreBtnClicked()
	{
		storePop.SetActive(true);
	}
}
