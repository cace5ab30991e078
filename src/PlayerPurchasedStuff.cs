using System.Collections.Generic;

/// <summary>
/// The real-money extras that the player has: the CP and XP doublers and the ad removal.
/// </summary>
public static class PlayerPurchasedStuff {
	public enum ItemType { cp2, xp2, removeAds }

	public static SortedSet<ItemType> items = new SortedSet<ItemType>();

	public static void AddItem(ItemType item){
		items.Add(item);
	}

	public static void RemoveItem(ItemType item){
		items.Remove(item);
	}
}
