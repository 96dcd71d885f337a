// Stand-in for the Unibill billing plug-in and its store. The store answers unpaid: a purchase that
// is asked for is printed and never completes. Only a test's own call (CompletePurchase) may
// complete one.
using System;
using System.Collections.Generic;

public enum UnibillState { SUCCESS }

public class PurchasableItem
{
    public readonly string Id;

    public PurchasableItem(string id)
    {
        Id = id;
    }
}

public static class Unibiller
{
    static Dictionary<string, List<string>> receipts;

    public static event Action<UnibillState> onBillerReady;
    public static event Action<PurchasableItem> onPurchaseComplete;

    public static void Initialise()
    {
        if (onBillerReady != null) onBillerReady(UnibillState.SUCCESS);
    }

    public static void initiatePurchase(string productId, string developerPayload)
    {
        Console.WriteLine("store: purchase of " + productId + " asked for; not paid");
    }

    /// <summary>For tests only: the store reports a paid purchase with the given receipt.</summary>
    public static void CompletePurchase(string productId, string receipt)
    {
        if (receipts == null) receipts = new Dictionary<string, List<string>>();
        if (!receipts.ContainsKey(productId)) receipts[productId] = new List<string>();
        receipts[productId].Add(receipt);
        if (onPurchaseComplete != null) onPurchaseComplete(new PurchasableItem(productId));
    }

    public static string[] GetAllPurchaseReceipts(PurchasableItem item)
    {
        List<string> list;
        return receipts != null && receipts.TryGetValue(item.Id, out list) ? list.ToArray() : new string[0];
    }
}

/// <summary>Stand-in for the receipt-checking server: it refuses every receipt.</summary>
public static class InAppPurchaseChecking
{
    public static void CheckReceipt(string receipt, CallbackSuccess onSuccess, CallbackFail onFail)
    {
        Console.WriteLine("receipt check: refused");
        onFail();
    }
}
