using UnityEngine;

public class IntegrationManager : MonoBehaviour
{
	public static IntegrationManager Instance;

	public InappsManager inappsManager;

	private void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// Buys the gold pack of that bundle; its gold is added only when the purchase is paid.
	/// </summary>
	public void PurchaseConsumable(string bundleId)
	{
		foreach (GoldPack pack in inappsManager.Consumable)
		{
			if (pack.BundleID == bundleId && AndroidInAppPurchaseManager.Client.Purchase(bundleId))
			{
				PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold", 0) + pack.Gold);
			}
		}
	}
}
