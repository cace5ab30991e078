/// <summary>
/// What the shop sells; ShopInventory holds one ShopItem per name.
/// </summary>
public class ItemBase {
	public enum ItemName { CpPackage1, CpPackage2, CpPackage3, CpPackage4, CpPackage5,
		MedalsPackage1, MedalsPackage2, MedalsPackage3, MedalsPackage4, MedalsPackage5,
		RookiePack, ValuePack, CPx2, XPx2, UnlockSpecialists, ZombieUnlock, RemoveAds }
}
