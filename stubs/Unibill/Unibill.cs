// Stand-in for Unibill (in-app purchases): there is no store here. The biller reports itself
// unusable, offers nothing, and nothing is ever purchased: no purchase event fires.
using System;

namespace Unibill { }

public enum UnibillState { CRITICAL_ERROR }

public class PurchasableItem
{
    public string Id { get; private set; }
    public string LocalId { get; private set; }
    public string name { get; private set; }
    public string localizedPriceString { get; private set; }
}

public class PurchaseEvent
{
    public PurchasableItem PurchasedItem { get; private set; }
    public string Receipt { get; private set; }
}

public static class Unibiller
{
    public static event Action<UnibillState> onBillerReady;
    public static event Action<bool> onTransactionsRestored;
    public static event Action<PurchasableItem> onPurchaseCancelled;
    public static event Action<PurchasableItem> onPurchaseFailed;
    public static event Action<PurchaseEvent> onPurchaseCompleteEvent;

    public static PurchasableItem[] AllPurchasableItems { get { return new PurchasableItem[0]; } }

    public static void Initialise()
    {
        if (onBillerReady != null) onBillerReady(UnibillState.CRITICAL_ERROR);
    }
    public static void initiatePurchase(string purchasableId, string developerPayload) { }
    public static int GetPurchaseCount(PurchasableItem item) { return 0; }
}
