using System.Collections.Generic;

/// <summary>
/// The shop catalogue: one ShopItem per ItemBase.ItemName.
/// </summary>
public static class ShopInventory {

	// Command points and medals that each item grants, in ItemBase.ItemName order.
	private static readonly int[] cp = { 100, 250, 600, 1500, 4000, 0, 0, 0, 0, 0, 300, 1000, 0, 0, 0, 0, 0 };
	private static readonly int[] medals = { 0, 0, 0, 0, 0, 10, 25, 60, 150, 400, 20, 80, 0, 0, 0, 0, 0 };
	private static List<ShopItem> items = new List<ShopItem>();

	static ShopInventory(){
		for(int i = 0; i < cp.Length; i++){
			items.Add(new ShopItem((ItemBase.ItemName)i, cp[i], medals[i]));
		}
	}

	public static ShopItem GetItem(ItemBase.ItemName itemName){
		return items[(int)itemName];
	}

	public static ShopItem GetItemViaDLC(string dlcLink){
		return items.Find(item => item.GetDLClink() == dlcLink);
	}

	public static void SetToSoldOut(ItemBase.ItemName itemName){
		GetItem(itemName).soldOut = true;
	}

	public static void RestockNonConsumable(ItemBase.ItemName itemName){
		GetItem(itemName).soldOut = false;
	}
}
