// Stand-in for the in-app billing plug-in (AndroidInAppPurchaseManager). No billing service is here: the inventory
// starts empty and a purchase goes through only for a product in it, which only a test's own call puts there.
using System.Collections.Generic;

public class AndroidInAppPurchaseManager
{
	public static AndroidInAppPurchaseManager Client = new AndroidInAppPurchaseManager();

	public ProductInventory Inventory = new ProductInventory();

	/// <summary>
	/// Whether the purchase was paid.
	/// </summary>
	public bool Purchase(string SKU)
	{
		return Inventory.GetProductDetails(SKU) != null;
	}
}

public class ProductInventory
{
	public Dictionary<string, GoogleProductTemplate> Products = new Dictionary<string, GoogleProductTemplate>();

	public GoogleProductTemplate GetProductDetails(string SKU)
	{
		return Products.GetValueOrDefault(SKU);
	}
}

public class GoogleProductTemplate
{
	public string LocalizedPrice;
}
