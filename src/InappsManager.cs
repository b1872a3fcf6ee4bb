/// <summary>
/// Holds the consumable gold packs that PurchaseConsumable searches by bundle ID.
/// </summary>
public class InappsManager
{
	public GoldPack[] Consumable;
}
