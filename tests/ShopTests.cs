/*
 * Tests purchases through IAPagent after the menu has set up the store. Buy marks the store paid
 * for just one purchase and returns the console output, where the purchase report is checked.
 */
using System.IO;
using Soomla.Store;
using UnityEngine;
using Xunit;

public class ShopTests
{
	// The menu's start with this save: the store is set up and its purchases restored.
	void StartShop(string save = "nextLevel=3\n")
	{
		Game.NewScene(save);
		// With the product list cleared the price reads ---, and StartMenu must fetch the list
		// before the price reads $0.99.
		Game.SetStatic(typeof(IAPagent), "_products", null);
		Assert.Equal("---", IAPagent.GetPrice(ItemBase.ItemName.CpPackage1));
		Game.StartMenu();
		Assert.Equal("$0.99", IAPagent.GetPrice(ItemBase.ItemName.CpPackage1));
		Assert.True(IAPagent.ArePurchasesAllowed());
		Assert.True(IAPagent.DidProductListFetchSucceed());
	}

	string Buy(ItemBase.ItemName item)
	{
		StoreInventory.SetPaid(true);
		try { return Game.Log(() => IAPagent.StartPurchase(ShopInventory.GetItem(item).GetDLClink())); }
		finally { StoreInventory.SetPaid(false); }
	}

	[Fact]
	public void PaidPurchasesAreGrantedSavedAndReported()
	{
		StartShop();
		BuyNotificator.specialistsUnlocked = false;
		// In Battle a purchase brings no popup, while back in MainMenuNew the next purchase brings
		// the success popup.
		Application.LoadLevel("Battle");
		string log = Buy(ItemBase.ItemName.CpPackage2);
		Assert.Null(Game.Popup());
		// cppackage2 adds 250 to both counts, which start at 0, and CommandPoints=250 is written
		// to save.dat.
		Assert.Equal(250, CommandPoints.count);
		Assert.Equal(250, CommandPoints.permanentCount);
		Assert.Contains("CommandPoints=250\n", File.ReadAllText(Path.Combine(Application.persistentDataPath, "save.dat")));
		Assert.Contains("Fuse IAP PURCHASED product=cppackage2", log);
		Assert.True(MenuProperties.isFirstTimeRealMenuPurchased);

		Application.LoadLevel("MainMenuNew");
		Buy(ItemBase.ItemName.RemoveAds);
		Assert.Equal(TextManager.GetText("IAP_SUCCESS_TOPIC"), Game.Popup().title);
		Assert.True(PlayerInventory.isRemoveAdsPurchased());
		Assert.True(ShopInventory.GetItem(ItemBase.ItemName.RemoveAds).soldOut);
		Assert.Contains(PlayerPurchasedStuff.ItemType.removeAds, PlayerPurchasedStuff.items);

		Buy(ItemBase.ItemName.UnlockSpecialists);
		Assert.True(BuyNotificator.specialistsUnlocked);
		Assert.False(IAPagent.IsPurchaseHappening());
	}

	[Fact]
	public void UnpaidPurchaseIsCancelledAndReported()
	{
		StartShop();
		// Without payment the store cancels: a sorry popup, a CANCELED report with the price 0.99,
		// and no points.
		string log = Game.Log(() => IAPagent.StartPurchase("cppackage1"));
		Assert.Equal(TextManager.GetText("INGAME_SHOP_SORRY"), Game.Popup().title);
		Assert.StartsWith(TextManager.GetText("PURCHASE_CANCELLED_ERROR"), Game.Popup().body);
		Assert.Contains("Fuse IAP CANCELED product=cppackage1 order=purchase.orderId price=0.99", log);
		Assert.False(IAPagent.IsPurchaseHappening());
		Assert.Equal(0, CommandPoints.count);
	}

	[Fact]
	public void RestoreRevokesWhatTheAccountDoesNotOwn()
	{
		// The save claims one XPx2 and a purchased xp2, yet after the restore both are cleared and
		// XPx2 is on sale again.
		StartShop("PlayerInventory.XPx2=1\nPlayerPurchasedStuff=xp2\n");
		Assert.Equal(0, PlayerInventory.amounts[ItemBase.ItemName.XPx2]);
		Assert.False(ShopInventory.GetItem(ItemBase.ItemName.XPx2).soldOut);
		Assert.Empty(PlayerPurchasedStuff.items);

		PlayerInventory.IncreaseAmountByOne(ItemBase.ItemName.RemoveAds);
		PlayerPurchasedStuff.AddItem(PlayerPurchasedStuff.ItemType.removeAds);
		// Clears remove-ads from both the inventory and the purchased list.
		IAPagent.RemoveNonConsumibleRemoveAds();
		Assert.False(PlayerInventory.isRemoveAdsPurchased());
		Assert.Empty(PlayerPurchasedStuff.items);
	}

	[Theory]
	[InlineData(SystemLanguage.English)]
	[InlineData(SystemLanguage.German)]
	public void ReportedPriceIsParsedFromTheStorePrice(SystemLanguage language)
	{
		StartShop();
		// The language changes after the store is set up; the reported price must still read 19.99
		// and 0.99 with a dot.
		Application.systemLanguage = language;
		Assert.Contains(" price=19.99 ", Buy(ItemBase.ItemName.CpPackage5));
		Assert.Contains(" price=0.99 ", Game.Log(() => IAPagent.StartPurchase("cppackage1")));
	}
}
