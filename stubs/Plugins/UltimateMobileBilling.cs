// Stand-in for the Ultimate Mobile billing plug-in: connects, reads prices from the game's product list (Resources/Products.json) and answers every purchase unpaid; nothing is ever purchased or restored. Only a test may mark a product paid (MarkPaid).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

public class UM_BaseResult
{
    public bool IsSucceeded;
}

public class UM_BillingConnectionResult
{
    public bool isSuccess;
    public string message;
}

public class UM_InAppProduct
{
    public string id { get; set; }
    public string ActualPriceValue { get; set; }
    public string CurrencyCode { get; set; }
}

public class UM_PurchaseResult
{
    public bool isSuccess;
    public UM_InAppProduct product;
}

public class UM_BillingClient
{
    private readonly HashSet<string> paid = new HashSet<string>();
    private readonly HashSet<string> owned = new HashSet<string>();

    public Action<UM_BillingConnectionResult> OnServiceConnected = delegate { };
    public Action<UM_PurchaseResult> OnPurchaseFinished = delegate { };
    public Action<UM_BaseResult> OnRestoreFinished = delegate { };

    public bool IsConnected { get; private set; }

    public void Connect()
    {
        IsConnected = true;
        Debug.Log("[Billing] connect");
        OnServiceConnected(new UM_BillingConnectionResult { isSuccess = true, message = "connected" });
    }

    public void Purchase(string productId)
    {
        // The MarkPaid mark is used up by one purchase, so buying the same product again is unpaid
        // unless it is marked again.
        bool success = paid.Remove(productId);
        if (success)
        {
            owned.Add(productId);
        }
        Debug.Log("[Billing] purchase " + productId + (success ? ": paid" : ": unpaid"));
        OnPurchaseFinished(new UM_PurchaseResult { isSuccess = success, product = UM_InAppPurchaseManager.GetProductById(productId) });
    }

    public void Consume(string productId)
    {
        owned.Remove(productId);
        Debug.Log("[Billing] consume " + productId);
    }

    public bool IsProductPurchased(string productId)
    {
        return owned.Contains(productId);
    }

    public void RestorePurchases()
    {
        Debug.Log("[Billing] restore: nothing to restore");
        OnRestoreFinished(new UM_BaseResult { IsSucceeded = true });
    }

    internal void MarkPaid(string productId)
    {
        paid.Add(productId);
    }
}

public static class UM_InAppPurchaseManager
{
    private static List<UM_InAppProduct> s_Products;

    public static UM_BillingClient Client { get; private set; } = new UM_BillingClient();

    public static UM_InAppProduct GetProductById(string id)
    {
        if (s_Products == null)
        {
            string path = Path.Combine(AppContext.BaseDirectory, "Resources", "Products.json");
            s_Products = JsonSerializer.Deserialize<List<UM_InAppProduct>>(File.ReadAllText(path));
        }
        return s_Products.Find(p => p.id == id);
    }

    internal static void ResetClient()
    {
        Client = new UM_BillingClient();
    }
}
