/*
 * Purchases and restores through iapPlugin down to the billing stand-in, which answers unpaid, and
 * the store's other answers sent by name as the Java side sends them.
 */
using System.Collections.Generic;
using Xunit;

public class StoreTests : Bridge
{
	/// <summary>
	/// Records each store event as text in the order it is raised; xUnit builds a new instance for
	/// each test, so every test starts with an empty list.
	/// </summary>
	List<string> events = new List<string>();

	public StoreTests()
	{
		Plugin.OnStartIapEvent += () => events.Add("start");
		Plugin.OnEndIapEvent += () => events.Add("end");
		Plugin.OnPurchaseFailedEvent += id => events.Add("failed " + id);
		Plugin.OnPurchaseSuccessEvent += id => events.Add("bought " + id);
		Plugin.OnPurchaseCancelledEvent += id => events.Add("cancelled " + id);
		Plugin.OnRestoreSuccessEvent += id => events.Add("restored " + id);
		Plugin.OnRestoreCancelledEvent += id => events.Add("restore cancelled " + id);
		Plugin.OnRestoreFailedEvent += id => events.Add("restore failed " + id);
		Plugin.OnNoRestoreEvent += () => events.Add("no restore");
		// A null id list is recorded as "query null", which tells it apart from an empty list,
		// recorded as "query ".
		Plugin.OnRestoreQuerySuccessEvent += ids => events.Add(ids == null ? "query null" : "query " + string.Join(",", ids));
	}

	[Fact]
	public void UnpaidPurchaseFailsWithItsIdAndEndsTheRequestASecondLater()
	{
		// Start, failed and end are all expected at once, yet isIap stays true until about a
		// second after the end.
		Plugin.iapPlugin.PurchaseById("noads", SkuType.Managed);
		Assert.Contains("onPurchase_Native(noads, Managed): unpaid", Output);
		Assert.Equal(new List<string> { "start", "failed noads", "end" }, events);
		Assert.True(Plugin.isIap);

		// After 0.9 s it is still on, and 0.2 s more (1.1 s in all) turns it off.
		RunFor(0.9f);
		Assert.True(Plugin.isIap);
		RunFor(0.2f);
		Assert.False(Plugin.isIap);
	}

	[Fact]
	public void ANewRequestWithinASecondOfTheLastEndKeepsThePurchaseOn()
	{
		Plugin.iapPlugin.PurchaseById("coins", SkuType.Unmanaged);
		RunFor(0.5f);
		// A new request beginning 0.5 s after the end keeps isIap true even 2 s after the
		// purchase, past the point where it would otherwise turn off.
		Send("OnProductRequestBegin");
		RunFor(1.5f);
		Assert.True(Plugin.isIap);
		Assert.Contains("onPurchase_Native(coins, Unmanaged)", Output);
	}

	[Fact]
	public void NothingToRestoreOrQueryIsToldWithAnAlert()
	{
		// Restoring one id and restoring all each raise "no restore", and query raises its event
		// with a null list, along with the two alerts checked below.
		Plugin.iapPlugin.RestorePurchaseById("noads");
		Plugin.iapPlugin.RestoreAllPurchases();
		Plugin.iapPlugin.query();
		Assert.Equal(new List<string> { "no restore", "no restore", "query null" }, events);
		Assert.Contains("popAlertDialog(No purchases were restored.)", Output);
		Assert.Contains("popAlertDialog(We could not find any previous purchases.", Output);
	}

	[Fact]
	public void StoreAnswersRaiseTheirEventsWithTheParsedIds()
	{
		// Each answer is sent by method name with a JSON body, with single ids read from
		// product_id and the query's list from product_ids.
		Send("OnPurchaseSuccess", "{\"product_id\": \"noads\"}");
		Send("OnPurchaseCancelled", "{\"product_id\": \"coins\"}");
		Send("OnRestoreSuccess", "{\"product_id\": \"noads\"}");
		Send("OnRestoreCancelled", "{\"product_id\": \"noads\"}");
		Send("OnRestoreFailed", "{\"product_id\": \"noads\"}");
		Send("OnRestoreQuerySuccess", "{\"product_ids\": [\"noads\", \"coins\"]}");
		Assert.Equal(new List<string> { "bought noads", "cancelled coins", "restored noads", "restore cancelled noads", "restore failed noads", "query noads,coins" }, events);
		Assert.Contains("popAlertDialog(Restore successfully!)", Output);
	}

	[Fact]
	public void AnswerMissingItsIdsGivesAnEmptyIdAndAnEmptyList()
	{
		// Without product_id the id comes through empty, and a query answer without product_ids
		// gives an empty list rather than null, recorded as "query ".
		Send("OnPurchaseSuccess", "{}");
		Send("OnRestoreQuerySuccess", "{\"product_id\": \"noads\"}");
		Assert.Equal(new List<string> { "bought ", "query " }, events);
	}
}
