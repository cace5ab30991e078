// Stand-in for the Soomla store (billing), not a store: it answers unpaid, so every purchase is
// cancelled, unless a test's own call to StoreInventory.SetPaid(true) switches it to paid. The
// account's bought non-consumables live as long as the process.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace Soomla.Store
{
	public interface IStoreAssets
	{
		PurchasableVirtualItem[] GetItems();
	}

	public class VirtualCurrency
	{
		public string Name, ItemId;
		public VirtualCurrency(string name, string itemId) { Name = name; ItemId = itemId; }
	}

	public class MarketItem
	{
		public string ProductId;
		public double Price;
		public MarketItem(string productId, double price) { ProductId = productId; Price = price; }

		// As the store shows it: dollars for English, Portuguese, Korean, Chinese and Japanese (the first
		// SystemLanguage values here), else euros.
		public string MarketPrice
		{
			get
			{
				string amount = Price.ToString("0.00", CultureInfo.InvariantCulture);
				return Application.systemLanguage <= SystemLanguage.Japanese ? "$" + amount : amount.Replace('.', ',') + " €";
			}
		}
	}

	public class PurchasableVirtualItem
	{
		public string Name, ItemId;
		public MarketItem MarketItem;
		public PurchasableVirtualItem(string name, string itemId, MarketItem marketItem) { Name = name; ItemId = itemId; MarketItem = marketItem; }
	}

	public class NonConsumableItem : PurchasableVirtualItem
	{
		public NonConsumableItem(string name, string itemId, MarketItem marketItem) : base(name, itemId, marketItem) { }
	}

	public static class StoreEvents
	{
		public static Action OnBillingSupported, OnBillingNotSupported;
		public static Action<List<MarketItem>> OnMarketItemsRefreshFinished;
		public static Action<PurchasableVirtualItem, string, string, string> OnMarketPurchase;
		public static Action<PurchasableVirtualItem> OnMarketPurchaseCancelled;
		public static Action<bool> OnRestoreTransactionsFinished;
	}

	public static class StoreInfo
	{
		internal static IStoreAssets assets;
		public static PurchasableVirtualItem GetPurchasableItemWithProductId(string productId) { return assets.GetItems().FirstOrDefault(i => i.MarketItem.ProductId == productId); }
		public static List<NonConsumableItem> GetNonConsumableItems() { return assets.GetItems().OfType<NonConsumableItem>().ToList(); }
	}

	public static class SoomlaStore
	{
		public static void Initialize(IStoreAssets storeAssets)
		{
			StoreInfo.assets = storeAssets;
			Debug.Log("Soomla store initialized");
			// Billing always counts as supported, and the item refresh reports the asset prices at
			// once without any store query; Soomla gets both from the device's store.
			if (StoreEvents.OnBillingSupported != null) StoreEvents.OnBillingSupported();
			if (StoreEvents.OnMarketItemsRefreshFinished != null) StoreEvents.OnMarketItemsRefreshFinished(storeAssets.GetItems().Select(i => i.MarketItem).ToList());
		}

		public static void RestoreTransactions()
		{
			StoreInventory.owned.UnionWith(StoreInventory.bought);
			if (StoreEvents.OnRestoreTransactionsFinished != null) StoreEvents.OnRestoreTransactionsFinished(true);
		}
	}

	public static class StoreInventory
	{
		// The local inventory and the account's bought non-consumables.
		internal static HashSet<string> owned = new HashSet<string>(), bought = new HashSet<string>();
		static bool paid;

		// For tests only.
		public static void SetPaid(bool value) { paid = value; }

		public static void BuyItem(string itemId)
		{
			PurchasableVirtualItem item = StoreInfo.assets.GetItems().First(i => i.ItemId == itemId);
			if (!paid)
			{
				if (StoreEvents.OnMarketPurchaseCancelled != null) StoreEvents.OnMarketPurchaseCancelled(item);
				return;
			}
			if (item is NonConsumableItem)
			{
				bought.Add(itemId);
				owned.Add(itemId);
			}
			string order = Guid.NewGuid().ToString("N");
			// The token and order id are made up from a new GUID and the payload is empty, whereas
			// the real store supplies all three.
			if (StoreEvents.OnMarketPurchase != null) StoreEvents.OnMarketPurchase(item, "token-" + order, "", "order-" + order);
		}

		public static bool NonConsumableItemExists(string itemId) { return owned.Contains(itemId); }
		public static void RemoveNonConsumableItem(string itemId) { owned.Remove(itemId); }
	}
}
