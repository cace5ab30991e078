using Soomla.Store;

/// <summary>
/// The store's items: one per ShopInventory item, item id = product id = its DLC link; the doublers,
/// the unlocks and the ad removal are non-consumable.
/// </summary>
public class IAPassetsSoomla : IStoreAssets {

	public static VirtualCurrency currency = new VirtualCurrency("Command Points", "command_points");

	// Dollar prices in ItemBase.ItemName order.
	private static readonly double[] prices = { 0.99, 1.99, 4.99, 9.99, 19.99, 0.99, 1.99, 4.99, 9.99, 19.99, 2.99, 9.99, 1.99, 1.99, 2.99, 1.99, 2.99 };
	private PurchasableVirtualItem[] items = new PurchasableVirtualItem[prices.Length];

	public IAPassetsSoomla(){
		for(int i = 0; i < prices.Length; i++){
			ItemBase.ItemName itemName = (ItemBase.ItemName)i;
			string id = ShopInventory.GetItem(itemName).GetDLClink();
			MarketItem marketItem = new MarketItem(id, prices[i]);
			items[i] = itemName >= ItemBase.ItemName.CPx2 ? new NonConsumableItem(itemName.ToString(), id, marketItem) : new PurchasableVirtualItem(itemName.ToString(), id, marketItem);
		}
	}

	public PurchasableVirtualItem[] GetItems(){
		return items;
	}
}
