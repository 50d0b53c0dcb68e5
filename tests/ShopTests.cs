/*
 * Tests the level 2 shop and the ads through the OnePF OpenIABEventManager events, raising success
 * and failure events by hand where a paid or failed store reply is needed. The tests check the
 * messages in MessageMenu, the gold labels, the "seko" PlayerPrefs key, and the banner and
 * interstitial lines in the output. The tests open the shop only after a short wait, because a
 * purchase made right after the load reports a connection error.
 */
using System;
using System.Linq;
using OnePF;
using UnityEngine;
using Xunit;

// Purchases, restore and consume (the billing stand-in answers unpaid; a paid store is stood for here
// alone, by raising its events), and the ads.
public class ShopTests : GameTest
{
	/// <summary>
	/// Raises the purchase success event with a Purchase that carries only the given Sku, and
	/// returns the output it produces.
	/// </summary>
	static string Paid(string sku) => Output(() => OpenIABEventManager.purchaseSucceededEvent(new Purchase { Sku = sku }));

	[Fact]
	public void PurchaseBeforeBillingIsReadyShowsAConnectionError()
	{
		Run("load 2");
		// With no wait after the load, the purchase gives "Connection error" with the close button
		// shown.
		Find<OpenIABTest>("ScriptObj").Buy20Gold();
		Active(true, "MessageMenu", "CloseButton");
		Assert.Equal("Connection error", Get("MessageText", "text"));
	}

	[Fact]
	public void UnpaidPurchasesWaitForTheStoreAndGrantNothing()
	{
		Run("load 2", "wait 0.1", "send ShopButton OnClick");
		string asked = null;
		// This handler is placed first, so it runs before the game's own handler. GameObject.Find
		// gives null for an inactive object, and a null adds nothing to the string, so "Please
		// wait..." alone means the close button was still hidden.
		OpenIABEventManager.purchaseFailedEvent = (Action<int, string>)((code, message) => asked = Find<UILabel>("MessageText").text + GameObject.Find("CloseButton"))
			+ OpenIABEventManager.purchaseFailedEvent;
		foreach (string buy in new[] { "Buy20Gold", "Buy70Gold", "RemoveAds" })
		{
			Assert.Contains(" not paid", Run("send " + buy + " OnClick"));
			Assert.Equal("Please wait...", asked);
			Assert.Equal("An error occurred", Get("MessageText", "text"));
			Active(true, "CloseButton");
		}
		// None of the three unpaid purchases changes the gold or sets "seko".
		Assert.Equal("[ff9a19]Gold : 00", Get("CurrentGold", "text"));
		Assert.Equal(0, PlayerPrefs.GetInt("seko"));
	}

	[Fact]
	public void PaidPurchasesAddGoldOrTurnTheAdsOff()
	{
		Run("load 2", "wait 0.1", "send ShopButton OnClick", "send Buy20Gold OnClick");
		// 20000_gold adds 20000 and 70000_gold adds 70000, which makes 90000 on the car select
		// label as well.
		Paid("20000_gold");
		Assert.Equal("[FFFF00]Purchased successfully", Get("MessageText", "text"));
		Active(true, "CloseButton");
		Assert.Equal("[ff9a19]Gold : 20000", Get("CurrentGold", "text"));
		Paid("70000_gold");
		Assert.Equal("[ff9a19]Gold : 90000", Get("CarSelectCurrentGold", "text"));
		// remove_ads destroys the banner and saves "seko" as 1, and later loads of the menu and
		// the race load no banner or interstitial.
		Assert.Contains("Banner destroyed", Paid("remove_ads"));
		Assert.Equal(1, PlayerPrefs.GetInt("seko"));
		string output = Run("load 2", "wait 0.1", "load 4", "wait 0.1");
		Assert.DoesNotContain("Banner", output);
		Assert.DoesNotContain("Interstitial loaded", output);
	}

	[Fact]
	public void RestoreGrantsEachOwnedItemOnce()
	{
		Run("load 2", "wait 0.1", "send ShopButton OnClick");
		Action<Inventory> store = OpenIABEventManager.queryInventorySucceededEvent;
		// Wraps the game's inventory handler, so any query result becomes an inventory that owns
		// 70000_gold and remove_ads.
		OpenIABEventManager.queryInventorySucceededEvent = inventory => store(new Inventory(new Purchase { Sku = "70000_gold" }, new Purchase { Sku = "remove_ads" }));
		// Two restores still give 70000, not 140000, so an owned item is granted only once.
		string output = Run("send RestoreButton OnClick", "send RestoreButton OnClick");
		Assert.Equal("[ff9a19]Gold : 70000", Get("CurrentGold", "text"));
		Assert.Contains("Banner destroyed", output);
		Assert.Equal("Restored successfully", Get("MessageText", "text"));
		Active(true, "CloseButton");
	}

	[Fact]
	public void RestoreWithNothingOwnedOrAFailedQuery()
	{
		// An empty inventory still reports success and grants nothing; a failed query shows the
		// error message.
		Run("load 2", "wait 0.1", "send ShopButton OnClick", "send RestoreButton OnClick");
		Assert.Equal("Restored successfully", Get("MessageText", "text"));
		Assert.Equal("[ff9a19]Gold : 00", Get("CurrentGold", "text"));
		Run("send RestoreButton OnClick");
		Output(() => OpenIABEventManager.queryInventoryFailedEvent("offline"));
		Assert.Equal("An error occurred", Get("MessageText", "text"));
		Active(true, "CloseButton");
	}

	[Fact]
	public void ConsumeWithNothingOwnedIsRefused()
	{
		// The Consume message itself sends a refusal to the log when nothing is owned.
		Assert.Contains("Store: nothing owned to consume", Run("load 2", "wait 0.1", "send ScriptObj Consume"));
		Assert.Equal("[ff9a19]Gold : 00", Get("CurrentGold", "text"));
	}

	[Fact]
	public void OneBannerARunHiddenInTheRacesShownInTheMenu()
	{
		// The banner is hidden at start, shown on level 2 and hidden on levels 4 and 5; across all
		// four scenes it is loaded once while an interstitial is loaded on each of the three
		// loads.
		string output = Run("wait 0.1");
		Assert.Contains("Banner hidden", output);
		Assert.DoesNotContain("Interstitial", output);
		foreach (string level in new[] { "2", "4", "5" })
		{
			output += Run("load " + level, "wait 0.1");
			Assert.EndsWith(level == "2" ? "Banner shown\n" : "Banner hidden\n", output);
			Assert.Contains("Level " + level + "\n", output);
		}
		Assert.Equal(3, output.Split("Interstitial loaded").Length - 1);
		Assert.Equal(1, output.Split("Banner loaded").Length - 1);
	}

	[Fact]
	public void InterstitialShowsAtRandomOnTheMenu()
	{
		// Over 20 menu loads the interstitial must show at least once and miss at least once.
		int shown = Enumerable.Range(0, 20).Count(i => Run("load 2", "wait 0.1").Contains("Interstitial shown"));
		Assert.InRange(shown, 1, 19);
	}
}
