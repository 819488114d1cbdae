/*
 * Keeps one persistent billing listener alive across scenes and wires Unibiller's events to it.
 * Initialisation runs only when the inventory resource exists and the player is not OSXPlayer.
 * Completed purchases are passed on to GameManager for validation.
 */
using UnityEngine;
using Prime31;
using Unibill;

public class UnibillManager : MonoBehaviour
{
    /// <summary>
    /// Starts as CRITICAL_ERROR and changes only when onBillerReady reports a new state, so other
    /// code reading it before then sees the error value.
    /// </summary>
    public static UnibillState state = UnibillState.CRITICAL_ERROR;
	void Start()
    {
        DontDestroyOnLoad(gameObject);
		
        if (Resources.Load("unibillInventory.json") == null)
        {
            Debug.LogError("You must define your purchasable inventory within the inventory editor!");
            // Deactivating the object stops this component, so no billing handlers are attached.
            gameObject.SetActive(false);
            return;
        }
        // Handlers are subscribed before Initialise so that a ready or restore event raised during
        // initialisation is not missed.
        Unibiller.onBillerReady += onBillerReady;
        Unibiller.onTransactionsRestored += onTransactionsRestored;
        Unibiller.onPurchaseCancelled += onCancelled;
        Unibiller.onPurchaseFailed += onFailed;
        Unibiller.onPurchaseCompleteEvent += onPurchased;
        if (Application.platform != RuntimePlatform.OSXPlayer)
        {
            try
            {
                Unibiller.Initialise();
            }
            catch (System.Exception err)
            {
                Debug.Log(err.ToString());
            }
        }
     }

    private void onBillerReady(UnibillState newState)
    {
        Debug.Log("onBillerReady:" + newState);
        state = newState;
    }

    private void onTransactionsRestored(bool success)
    {
        Debug.Log("Transactions restored.");
    }

    private void onPurchased(PurchaseEvent e)
    {
        Debug.Log("Purchase OK: " + e.PurchasedItem.Id);
        Debug.Log("Receipt: " + e.Receipt);
        Debug.Log(string.Format("{0} has now been purchased {1} times.", e.PurchasedItem.name, Unibiller.GetPurchaseCount(e.PurchasedItem)));
        // The local item id and the store receipt go to GameManager, which decides whether to
        // grant the purchase.
        GameManager.ValidateUnibillPurchase(e.PurchasedItem.LocalId, e.Receipt);

    }
    private void onCancelled(PurchasableItem item)
    {
        Debug.Log("Purchase cancelled: " + item.Id);
    }

    private void onFailed(PurchasableItem item)
    {
        Debug.Log("Purchase failed: " + item.Id);
    }
 
}
