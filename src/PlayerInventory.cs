/*
 * Keeps a count per shop item name in a sorted map. A name that was never set reads as zero, and
 * decreasing never takes a count below zero.
 */
using System.Collections.Generic;

/// <summary>
/// How many of each shop item the player owns.
/// </summary>
public static class PlayerInventory {
	public static SortedDictionary<ItemBase.ItemName, int> amounts = new SortedDictionary<ItemBase.ItemName, int>();

	/// <summary>
	/// TryGetValue leaves amount at 0 when the name is absent, so callers never see a missing key.
	/// </summary>
	private static int GetAmount(ItemBase.ItemName item){
		int amount;
		amounts.TryGetValue(item, out amount);
		return amount;
	}

	public static void IncreaseAmountByOne(ItemBase.ItemName item){
		amounts[item] = GetAmount(item) + 1;
	}

	public static void DecreaseAmountByOne(ItemBase.ItemName item){
		if(GetAmount(item) > 0){
			amounts[item] = GetAmount(item) - 1;
		}
	}

	public static bool isRemoveAdsPurchased(){
		return GetAmount(ItemBase.ItemName.RemoveAds) > 0;
	}
}
