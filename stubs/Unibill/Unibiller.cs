// Stand-in for the Unibill in-app billing plugin. Products and their localized prices come from
// unibill-products.json next to the program. Every purchase answers unpaid (onPurchaseFailed), unless a
// test's own call to CompleteNextPurchase() lets the next one complete.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

public enum UnibillState { SUCCESS }

public class PurchasableItem
{
	public string Id { get; private set; }
	public string localizedPriceString { get; private set; }

	internal PurchasableItem(string id, string price)
	{
		Id = id;
		localizedPriceString = price;
	}
}

public static class Unibiller
{
	public static event Action<UnibillState> onBillerReady;
	public static event Action<PurchasableItem> onPurchaseComplete;
	public static event Action<PurchasableItem> onPurchaseFailed;
	public static event Action<PurchasableItem> onPurchaseCancelled;

	static readonly Dictionary<string, PurchasableItem> items = new Dictionary<string, PurchasableItem>();
	static bool completeNext;

	public static void Initialise()
	{
		items.Clear();
		string path = Path.Combine(AppContext.BaseDirectory, "unibill-products.json");
		using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(path))) {
			foreach (JsonElement p in doc.RootElement.GetProperty("products").EnumerateArray()) {
				string id = p.GetProperty("id").GetString();
				items[id] = new PurchasableItem(id, p.GetProperty("localizedPriceString").GetString());
			}
		}
		Debug.Log("Unibill ready: " + items.Count + " products");
		if (onBillerReady != null) onBillerReady(UnibillState.SUCCESS);
	}

	public static PurchasableItem GetPurchasableItemById(string unibillPurchasableId)
	{
		PurchasableItem item;
		return items.TryGetValue(unibillPurchasableId, out item) ? item : null;
	}

	public static void initiatePurchase(string purchasableId)
	{
		PurchasableItem item = GetPurchasableItemById(purchasableId);
		bool paid = completeNext && item != null;
		completeNext = false;
		if (paid) {
			Debug.Log("Unibill purchase complete: " + purchasableId);
			if (onPurchaseComplete != null) onPurchaseComplete(item);
		} else {
			Debug.Log("Unibill purchase failed (unpaid): " + purchasableId);
			if (onPurchaseFailed != null) onPurchaseFailed(item);
		}
	}

	// For tests only: the next purchase of a known product completes.
	public static void CompleteNextPurchase()
	{
		completeNext = true;
		Debug.Log("Unibill: next purchase will complete");
	}

	// For tests: drops every handler and any pending completion.
	public static void Reset()
	{
		onBillerReady = null;
		onPurchaseComplete = null;
		onPurchaseFailed = null;
		onPurchaseCancelled = null;
		completeNext = false;
	}
}
