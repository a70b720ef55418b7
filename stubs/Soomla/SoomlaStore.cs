// Stand-in for the Soomla store: it keeps the catalog; its market restores only purchases it recorded.
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Store
{
    /// <summary>
    /// Keeps the game's catalog and restores the purchases the market recorded.
    /// </summary>
    public static class SoomlaStore
    {
        private static IStoreAssets catalog;

        public static bool Initialized { get; private set; }

        public static void Initialize(IStoreAssets storeAssets)
        {
            catalog = storeAssets;
            Initialized = true;
            Engine.Print("Soomla: store initialised with catalog version " + storeAssets.GetVersion());
            StoreEvents.SoomlaStoreInitialized();
        }

        public static void RestoreTransactions()
        {
            StoreEvents.RestoreTransactionsStarted();
            if (!Initialized)
            {
                Engine.Print("Soomla: restore failed: the store is not initialised");
                StoreEvents.RestoreTransactionsFinished(false);
                return;
            }
            // Only items whose market record is 1 are restored, and only
            // StoreInventory.CompletePurchase writes that record, so nothing is restored unless a
            // test has called it; Soomla asks the platform's billing service instead.
            foreach (PurchasableVirtualItem item in Purchasables())
            {
                if (PlayerPrefs.GetInt(StoreInventory.MarketKey(item.ItemId), 0) == 1)
                {
                    PlayerPrefs.SetInt(StoreInventory.BalanceKey(item.ItemId), 1);
                    Engine.Print("Soomla: restored " + item.Name + " (" + item.ItemId + ")");
                }
            }
            Engine.Print("Soomla: restore finished");
            StoreEvents.RestoreTransactionsFinished(true);
        }

        /// <summary>The catalog's item with this id that can be bought, or null.</summary>
        internal static PurchasableVirtualItem Find(string itemId)
        {
            foreach (PurchasableVirtualItem item in Purchasables())
            {
                if (item.ItemId == itemId)
                {
                    return item;
                }
            }
            return null;
        }

        private static List<PurchasableVirtualItem> Purchasables()
        {
            var items = new List<PurchasableVirtualItem>();
            if (catalog != null)
            {
                items.AddRange(catalog.GetGoods());
            }
            return items;
        }
    }
}
