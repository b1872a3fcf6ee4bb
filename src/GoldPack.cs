/// <summary>
/// Pairs an in-app bundle ID with the gold that buying it adds.
/// </summary>
public class GoldPack
{
	public string BundleID;

	public int Gold;
}
