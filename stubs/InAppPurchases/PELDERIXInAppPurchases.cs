// Stand-in for the in-app billing service: prints the request and always answers unpaid, through
// the listener's PurchaseFailed.
using UnityEngine;

public interface IGSSInAppPurchases
{
    void PurchaseSuccessful(string sku);
    void PurchaseFailed(string sku);
}

public static class PELDERIXInAppPurchases
{
    public static void PurchaseItem(string sku, IGSSInAppPurchases listener)
    {
        Debug.Log("PELDERIXInAppPurchases: PurchaseItem(" + sku + "), not paid");
        listener.PurchaseFailed(sku);
    }
}
