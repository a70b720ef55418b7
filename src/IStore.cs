/*
 * Tracks in-app purchases: ownership is read back from a locally stored integer, and buying and
 * restoring go through the Soomla store.
 */
using static Notification;
using Soomla.Store;
using System;
using UnityEngine;
using Unity.Lang;

public class PurchaseID : MonoBehaviour
{
    public static String BUILD_ID = "com.ralvetro.swiperoo.";
    
    public enum ItemID
    {
        removead,
    }
}

public class IStore : MonoBehaviour
{
    /// <summary>
    /// An item counts as owned only when its stored value is exactly 1; any other value means not
    /// owned.
    /// </summary>
    public static bool CheckItem(string id)
    {
        if (Utils.GetInt(id) == 1)
        {
            return true;
        }
        return false;
    }

    public static void Buy(string id)
    {
        // Any exception from the store call is turned into a purchase-error notification instead
        // of being passed on.
        try
        {
            StoreInventory.BuyItem(id);
        }
        catch (Exception)
        {
            Notify.ReportError(Exceptions.PURCHASE_ERROR);
        }
    }

    public static void Restore()
    {        
        // The restore event handlers are set up before the restore starts.
        Singleton<IStoreEvents>.Instance.InitializeRestoreTransactionEvents();
        SoomlaStore.RestoreTransactions();
    }
}
