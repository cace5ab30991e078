using System;
using System.Collections.Generic;
using Soomla.Store;
using UnityEngine;

public static class IAPagent
{
	// Usefull for checking if platform supports and prevent IAP crashes from occuring.
	// Used to initialize and check for purchases
	private static bool canPlayerDoPurchases;
	
	// If player is in the middle of a purchase
	private static bool isPurchaseHappening;
	
	// Was the initialization done?
	private static bool isInitDone;
	
	// Was the productList successfully retrieved?
	private static bool wasProductListReceivedSuccessfully;
	
	// Product currently being purchased
	private static String purchaseProduct = "EMPTY";
	
	// Platform Payload
	private static string _payload = string.Empty;
	
	// Order ID
	private static string _orderID = "00000000000";
	
	// Information about the items
#pragma warning disable 414
	private static List<MarketItem> _products;
#pragma warning restore 414
	
	/// <summary>
	/// Becomes true once a full non-consumable check has run after a successful restore.
	/// </summary>
	public static bool checkNonConsumable = false;
	
	// Called once.
	public static void Init()
	{

		// Init runs once so the handlers are not attached twice, which would make every store
		// event fire its handler twice.
		if(isInitDone)
		{
			return;
		}
		
		
			StoreEvents.OnBillingSupported += onBillingSupported; // Billing is supported. We have given the green light for purchases.
			StoreEvents.OnBillingNotSupported += onBillingNotSupported; // Billing is not supported. We canÂ´t give the green light for purchases.
			StoreEvents.OnMarketItemsRefreshFinished += onMarketItemsRefreshFinished; // Status network request of the products at the server.
			StoreEvents.OnMarketPurchase += 			onMarketPurchase; // Item purchase was successful !
			StoreEvents.OnMarketPurchaseCancelled += 	onMarketPurchaseCancelled; // Item purchase was cancelled.
			StoreEvents.OnRestoreTransactionsFinished += onRestoreTransactionsFinished; // Get all the purchases made so far.
		isInitDone = true;
	}
	
	// Starts the process to purchase a product
	// Arguments: product - product to purchase (should be an uniform identifier like "slc_test_product01")
	public static void StartPurchase(String itemId)
	{
		// The flag is set before BuyItem and cleared only by the success, cancel and failure
		// handlers.
		isPurchaseHappening = true;
		purchaseProduct = itemId;
		StoreInventory.BuyItem(itemId);
	}
	
	// Is the purchase system running?
	public static bool IsPurchaseHappening()
	{
		return isPurchaseHappening;
	}
	
	public static bool DidProductListFetchSucceed()
	{
		return wasProductListReceivedSuccessfully;
	}
	
	public static bool ArePurchasesAllowed()
	{
		return canPlayerDoPurchases;
	}
	
	//Request all the purchased permanent items. This method is here in case of an app restart and purchase status is unknown.
	// Error events will trigger in: restoreTransactionsFailed
	public static void RestorePurchasedPermanents()
	{
			SoomlaStore.RestoreTransactions();
	}
	
	// --------------------------------------------
	// ---------  STORE EVENT CALLBACKS  ----------
	// --------------------------------------------
	// Triggered by StoreEvents delegate methods.
	// --------------------------------------------
	
	// Called if the billing is supported/valid
	public static void onBillingSupported()
	{
		canPlayerDoPurchases = true;
	}
	
	// Called if the billing is not supported.
	public static void onBillingNotSupported()
	{
		canPlayerDoPurchases = false;
	}
	
	
	// Gives the player the purchased item, saves the game and reports the purchase.
	public static void PurchaseSuccessful(String purchaseToken)
	{
		// The first real-money purchase is logged once, tagged with the next level.
		if(!MenuProperties.isFirstTimeRealMenuPurchased)
		{
			MenuProperties.isFirstTimeRealMenuPurchased=true;
			Dictionary<string, string> eventParams = new Dictionary<string, string>();
   			eventParams.Add("FIRST_TIME_PURCHASED", "Level_"+MenuProperties.nextLevel);
			
   			FlurryAgent.LogEventWithParameters("Real_Money_Menu_v2", eventParams);
			
		}
		
		String _purchaseProduct = purchaseProduct;
		
		ShopItem _shopItem = ShopInventory.GetItemViaDLC(_purchaseProduct);
		
		
		PurchasableVirtualItem _VirtualItem = StoreInfo.GetPurchasableItemWithProductId(purchaseProduct);
		
		
		
		
		
		
		
		// Currency packages add both the spendable and the permanent amount. One-time items are
		// marked sold out so they cannot be bought twice. Any other item name grants nothing.
		switch(_shopItem.GetItemName()){
		case ItemBase.ItemName.CpPackage1:
		case ItemBase.ItemName.CpPackage2:
		case ItemBase.ItemName.CpPackage3:
		case ItemBase.ItemName.CpPackage4:
		case ItemBase.ItemName.CpPackage5:
			// For packages, cpPrice and medalPrice hold the amount granted, not a cost.
			CommandPoints.AddCommandPoints(ShopInventory.GetItemViaDLC(_purchaseProduct).GetPrice().cpPrice);
			CommandPoints.AddPermanentCommandPoints(ShopInventory.GetItemViaDLC(_purchaseProduct).GetPrice().cpPrice);
			break;
		case ItemBase.ItemName.MedalsPackage1:
		case ItemBase.ItemName.MedalsPackage2:
		case ItemBase.ItemName.MedalsPackage3:
		case ItemBase.ItemName.MedalsPackage4:
		case ItemBase.ItemName.MedalsPackage5:
			DogTags.AddDogTags(ShopInventory.GetItemViaDLC(_purchaseProduct).GetPrice().medalPrice);
			DogTags.AddPermanentDogTags(ShopInventory.GetItemViaDLC(_purchaseProduct).GetPrice().medalPrice);
			break;
			
		case ItemBase.ItemName.RookiePack:
		case ItemBase.ItemName.ValuePack:
			
			CommandPoints.AddCommandPoints(ShopInventory.GetItemViaDLC(_purchaseProduct).GetPrice().cpPrice);
			CommandPoints.AddPermanentCommandPoints(ShopInventory.GetItemViaDLC(_purchaseProduct).GetPrice().cpPrice);
			DogTags.AddDogTags(ShopInventory.GetItemViaDLC(_purchaseProduct).GetPrice().medalPrice);
			DogTags.AddPermanentDogTags(ShopInventory.GetItemViaDLC(_purchaseProduct).GetPrice().medalPrice);
	
			break;
		case ItemBase.ItemName.CPx2:
			PlayerInventory.IncreaseAmountByOne(ItemBase.ItemName.CPx2);
			ShopInventory.SetToSoldOut(ItemBase.ItemName.CPx2);
			PlayerPurchasedStuff.AddItem(PlayerPurchasedStuff.ItemType.cp2);
			break;
		case ItemBase.ItemName.XPx2:
			PlayerInventory.IncreaseAmountByOne(ItemBase.ItemName.XPx2);
			ShopInventory.SetToSoldOut(ItemBase.ItemName.XPx2);
			PlayerPurchasedStuff.AddItem(PlayerPurchasedStuff.ItemType.xp2);
			break;
		case ItemBase.ItemName.UnlockSpecialists:
			PlayerInventory.IncreaseAmountByOne(ItemBase.ItemName.UnlockSpecialists);
			ShopInventory.SetToSoldOut(ItemBase.ItemName.UnlockSpecialists);
			BuyNotificator.UnlockSpecialists();
			break;
		case ItemBase.ItemName.ZombieUnlock:
			PlayerInventory.IncreaseAmountByOne(ItemBase.ItemName.ZombieUnlock);
			ShopInventory.SetToSoldOut(ItemBase.ItemName.ZombieUnlock);
			break;
		case ItemBase.ItemName.RemoveAds:
			PlayerInventory.IncreaseAmountByOne(ItemBase.ItemName.RemoveAds);
			ShopInventory.SetToSoldOut(ItemBase.ItemName.RemoveAds);
			PlayerPurchasedStuff.AddItem(PlayerPurchasedStuff.ItemType.removeAds);
			break;
		}
		
		
		
		PlayPurchaseSuccesfulAudio();
		isPurchaseHappening = false;
		
		// The success popup is shown only in the main menu scene.
		if(Application.loadedLevelName.Equals("MainMenuNew")){
			PopupFactory.CreateSingleButton(PopupController.PopupImage.Congratulations, TextManager.GetText("IAP_SUCCESS_TOPIC"), TextManager.GetText("IAP_SUCCESS_BODY"), TextManager.GetText("OK"));
		}
		
		// Without a loaded game nothing is saved and the analytics report below is skipped.
		if(SaveSystem.gameLoaded){
			SaveSystem.Save(true);
			
		}else{
			return;
		}
		
		string aux = GetPrice(_shopItem.GetItemName());
		// A decimal comma is turned into a point so the same IndexOf('.') cut works for both
		// formats.
		aux = aux.Replace(",",".");
		double currency;
		if(Application.systemLanguage == SystemLanguage.English || Application.systemLanguage == SystemLanguage.Portuguese
			|| Application.systemLanguage == SystemLanguage.Korean || Application.systemLanguage == SystemLanguage.Chinese
			|| Application.systemLanguage == SystemLanguage.Japanese)
		{
			// Store prices are parsed to a number for the analytics report. For these languages
			// the first character is treated as a currency symbol and dropped, and the text is cut
			// two digits after the decimal point. For example "$1.99" gives IndexOf('.') = 2, so
			// Substring(1, 4) = "1.99". A missing price ("---") reports 0.
			currency = aux=="---" ? 0 : Convert.ToDouble(aux.Substring(1, aux.IndexOf('.') - 1 + 3));
		}else{
			// For other languages the number is taken from the start of the string, two digits
			// past the point. For example "1,99 €" becomes "1.99 €" after the comma swap,
			// IndexOf('.') = 1, and Substring(0, 4) = "1.99".
			currency = aux=="---" ? 0 : Convert.ToDouble(aux.Substring(0, aux.IndexOf('.') + 3));	
		}
		
		
		
		if(FuseAPI.init){
			
		FuseAPI_Android.RegisterInAppPurchase(
			FuseMisc.IAPState.PURCHASED,
			purchaseToken,
			purchaseProduct,
			_orderID,
			DateTime.Now,
			_payload,
			currency,
			null
		);
			
		}
		
	}
	// Called when a item is purchased
	public static void onMarketPurchase(PurchasableVirtualItem pvi, string purchaseToken, string payload, string orderId)
	{	
		
		
		
		// The item id reported by the store replaces the one from StartPurchase, so
		// PurchaseSuccessful grants what was actually bought. Payload and order id are kept for
		// the analytics report.
		purchaseProduct = pvi.ItemId;
		_payload = payload;
		_orderID = orderId;
		
		PurchaseSuccessful(purchaseToken);
		
	}
	
	// Called when a item purchase was cancelled.
	public static void onMarketPurchaseCancelled(PurchasableVirtualItem pvi)
	{
		
		// The player is told first; the cancel is then reported to analytics using the same price
		// parsing as a successful purchase.
		purchaseCancelled("Error purchasing the item "+pvi.Name+"at "+DateTime.Now);
		
		double currency; 
		ShopItem _shopItem = ShopInventory.GetItemViaDLC(pvi.ItemId);
		
		
		string aux = GetPrice(_shopItem.GetItemName());
		aux = aux.Replace(",",".");
		if(Application.systemLanguage == SystemLanguage.English || Application.systemLanguage == SystemLanguage.Portuguese
			|| Application.systemLanguage == SystemLanguage.Korean || Application.systemLanguage == SystemLanguage.Chinese
			|| Application.systemLanguage == SystemLanguage.Japanese)
		{
			// Same price cut as in PurchaseSuccessful: symbol dropped, two decimals kept.
			currency = aux=="---" ? 0 : Convert.ToDouble(aux.Substring(1, aux.IndexOf('.') - 1 + 3));
		}else{
			currency = aux=="---" ? 0 : Convert.ToDouble(aux.Substring(0, aux.IndexOf('.') + 3));	
		}
		
		FuseAPI_Android.RegisterInAppPurchase(
			FuseMisc.IAPState.CANCELED,
			_shopItem.GetItemNameAsString(),
			pvi.ItemId,
			"purchase.orderId",
			DateTime.Now,
			_shopItem.GetPrice().cpPrice.ToString(),
			currency,
			IAPassetsSoomla.currency.Name
		);
		
	}
	
	// Called when something goes wrong with the purchase.
	public static void purchaseCancelled(string error)
	{
		// Cancelling ends the purchase so IsPurchaseHappening reports false before the popup
		// appears.
		isPurchaseHappening = false;
		PopupFactory.CreateSingleButton(PopupController.PopupImage.Basic
										,TextManager.GetText("INGAME_SHOP_SORRY")
										, TextManager.GetText("PURCHASE_CANCELLED_ERROR")+" "+error
				                        , TextManager.GetText("OK"));
	}
	
	// Called when something fails with the purchase
	public static void purchaseFailed(string error)
	{
		isPurchaseHappening = false;
		
		PlayPurchaseFailedAudio();
		PopupFactory.CreateSingleButton(PopupController.PopupImage.Basic
										,TextManager.GetText("INGAME_SHOP_SORRY")
										, TextManager.GetText("PURCHASE_FAILED_ERROR")+" "+error
				                        , TextManager.GetText("OK"));
	}
	
	// Ends the purchase without notifying the player
	public static void PurchaseFailed()
	{
		// Clears the in-progress flag without a popup or sound.
		isPurchaseHappening = false;
	}
	
	// Get Store Status
		public static void onMarketItemsRefreshFinished(List<MarketItem> productList)
		{
			_products = productList;
	
				// A null or empty list both count as a failed fetch.
				wasProductListReceivedSuccessfully = productList != null && productList.Count > 0; 
			
			// Order matters here. All locally recorded non-consumables are removed first, then
			// RestoreTransactions re-adds what the store still reports. When the restore succeeds,
			// CheckNonConsumableItems then grants or revokes each item from that list.
			RefreshNonConsumableItesm();
			
			
			
			SoomlaStore.RestoreTransactions();
		}
	
	
		public static void CheckNonConsumableItems(){
			List <NonConsumableItem> noncon = StoreInfo.GetNonConsumableItems();
			for(int i=0;i<noncon.Count;i++){
				CheckNonConsumableItems(noncon[i].ItemId);
			}
			// Set only after every non-consumable has been checked once.
			checkNonConsumable = true;
		}
	
	// Method is called when failed to get all products information on the store.
	public static void productListRequestFailed(string error)
	{
	}
	
	// Restore transactions might fail, even though no information is given about it.
	public static void restoreTransactionsFailed(string error)
	{
		
	}
	
	
	
	//Method is called when finished trasnsfering all the information about purchases.
	public static void onRestoreTransactionsFinished(bool success)
	{
		// On failure nothing is rechecked, and checkNonConsumable stays as it was.
		if(success) {
			restoreTransactionsFinished();
		} else {
			restoreTransactionsFailed("Error, but no information provided.");
		}
		
	}
	
	public static void restoreTransactionsFinished()
	{
		CheckNonConsumableItems();
		
	}
	
	// --------------------------------------------
	// ------------------ HELPERS -----------------
	// --------------------------------------------
	
	// Plays a sound to announce successfull purchase
	private static void PlayPurchaseSuccesfulAudio()
	{
	}
	
	// Plays a sound to announce failed purchase
	private static void PlayPurchaseFailedAudio()
	{
	}
	
	
	// Returns the market price, or "---" if no data is found.
	public static string GetPrice(ItemBase.ItemName itemToCheck)
	{
		String _id = "-1";
		
		
		String price="---";
		
		// The shop item's DLC link is what gets compared with the market ProductId.
		_id = ShopInventory.GetItem(itemToCheck).GetDLClink ();
		
		if(_products !=null)
		{	
			
			// If several market items match, the last one wins. With no match, or before the
			// product list arrives, the result stays "---".
			foreach (MarketItem mi in _products)
			{
				
				if(mi.ProductId == _id)
				{
					
					price = mi.MarketPrice;
				}
			}
		}
		return price;
	}
	
	
	
	public static void initializeStore(){
		// Init should run before this, so billing and refresh events raised after initialization
		// reach the handlers.
		SoomlaStore.Initialize(new IAPassetsSoomla());
	}
	
		public static void CheckNonConsumableItems(string itemID){
			
			ShopItem _shopItem = ShopInventory.GetItemViaDLC(itemID);
	
			
			
			
			
			// An item absent from the restored store records is taken back from the player and
			// offered again. An item present is granted and marked sold out.
			if(!StoreInventory.NonConsumableItemExists(_shopItem.GetDLClink())){
	
				
				switch(_shopItem.GetItemName()){
					
				case ItemBase.ItemName.CPx2:
					PlayerInventory.DecreaseAmountByOne(ItemBase.ItemName.CPx2);
					ShopInventory.RestockNonConsumable(ItemBase.ItemName.CPx2);
					PlayerPurchasedStuff.RemoveItem(PlayerPurchasedStuff.ItemType.cp2);
					break;
				case ItemBase.ItemName.XPx2:
					PlayerInventory.DecreaseAmountByOne(ItemBase.ItemName.XPx2);
					ShopInventory.RestockNonConsumable(ItemBase.ItemName.XPx2);
					PlayerPurchasedStuff.RemoveItem(PlayerPurchasedStuff.ItemType.xp2);
					break;
				case ItemBase.ItemName.UnlockSpecialists:
					PlayerInventory.DecreaseAmountByOne(ItemBase.ItemName.UnlockSpecialists);
					ShopInventory.RestockNonConsumable(ItemBase.ItemName.UnlockSpecialists);
					break;
				case ItemBase.ItemName.ZombieUnlock:
					PlayerInventory.DecreaseAmountByOne(ItemBase.ItemName.ZombieUnlock);
					ShopInventory.RestockNonConsumable(ItemBase.ItemName.ZombieUnlock);
					break;
				case ItemBase.ItemName.RemoveAds:
					PlayerInventory.DecreaseAmountByOne(ItemBase.ItemName.RemoveAds);
					ShopInventory.RestockNonConsumable(ItemBase.ItemName.RemoveAds);
					PlayerPurchasedStuff.RemoveItem(PlayerPurchasedStuff.ItemType.removeAds);
					break;
				}
				
			}else{
				
				
				switch(_shopItem.GetItemName()){
					
				case ItemBase.ItemName.CPx2:
					PlayerInventory.IncreaseAmountByOne(ItemBase.ItemName.CPx2);
					ShopInventory.SetToSoldOut(ItemBase.ItemName.CPx2);
					PlayerPurchasedStuff.AddItem(PlayerPurchasedStuff.ItemType.cp2);
					break;
				case ItemBase.ItemName.XPx2:
					PlayerInventory.IncreaseAmountByOne(ItemBase.ItemName.XPx2);
					ShopInventory.SetToSoldOut(ItemBase.ItemName.XPx2);
					PlayerPurchasedStuff.AddItem(PlayerPurchasedStuff.ItemType.xp2);
					break;
				case ItemBase.ItemName.UnlockSpecialists:
					PlayerInventory.IncreaseAmountByOne(ItemBase.ItemName.UnlockSpecialists);
					ShopInventory.SetToSoldOut(ItemBase.ItemName.UnlockSpecialists);
					BuyNotificator.UnlockSpecialists();
					break;
				case ItemBase.ItemName.ZombieUnlock:
					PlayerInventory.IncreaseAmountByOne(ItemBase.ItemName.ZombieUnlock);
					ShopInventory.SetToSoldOut(ItemBase.ItemName.ZombieUnlock);
					break;
				case ItemBase.ItemName.RemoveAds:
					PlayerInventory.IncreaseAmountByOne(ItemBase.ItemName.RemoveAds);
					ShopInventory.SetToSoldOut(ItemBase.ItemName.RemoveAds);
					PlayerPurchasedStuff.AddItem(PlayerPurchasedStuff.ItemType.removeAds);
					break;
				}
					
			}
		}
	
			/// <summary>
			/// Revokes Remove Ads by hand, mirroring the revoke branch of CheckNonConsumableItems.
			/// </summary>
			public static void RemoveNonConsumibleRemoveAds()
		{	
			PlayerInventory.DecreaseAmountByOne(ItemBase.ItemName.RemoveAds);
			ShopInventory.RestockNonConsumable(ItemBase.ItemName.RemoveAds);
			PlayerPurchasedStuff.RemoveItem(PlayerPurchasedStuff.ItemType.removeAds);
			
		}

		/// <summary>
		/// Clears local ownership of every non-consumable, so that only items confirmed by the
		/// following restore are granted again.
		/// </summary>
		private static void RefreshNonConsumableItesm(){
			List <NonConsumableItem> noncon = StoreInfo.GetNonConsumableItems();
			for(int i=0;i<noncon.Count;i++){
				ShopItem _shopItem = ShopInventory.GetItemViaDLC(noncon[i].ItemId);
				StoreInventory.RemoveNonConsumableItem(_shopItem.GetDLClink());
			}
		}
}
