// Stand-in for the Soomla store's events.
using System;

namespace Soomla.Store
{
    /// <summary>
    /// What the store tells the game.
    /// </summary>
    public static class StoreEvents
    {
        // System.Action is written out in full: the game has a global class named Action.
        public static event System.Action OnSoomlaStoreInitialized;

        public static event Action<PurchasableVirtualItem> OnItemPurchaseStarted;

        public static event Action<PurchasableVirtualItem, string> OnItemPurchased;

        public static event Action<PurchasableVirtualItem> OnMarketPurchaseCancelled;

        /// <summary>
        /// No method here raises OnUnexpectedStoreError, so its handlers never run in this stub;
        /// Soomla raises it when the store meets an unexpected error.
        /// </summary>
        public static event Action<int> OnUnexpectedStoreError;

        public static event System.Action OnRestoreTransactionsStarted;

        public static event Action<bool> OnRestoreTransactionsFinished;

        internal static void SoomlaStoreInitialized()
        {
            if (OnSoomlaStoreInitialized != null) OnSoomlaStoreInitialized();
        }

        internal static void ItemPurchaseStarted(PurchasableVirtualItem item)
        {
            if (OnItemPurchaseStarted != null) OnItemPurchaseStarted(item);
        }

        internal static void ItemPurchased(PurchasableVirtualItem item, string payload)
        {
            if (OnItemPurchased != null) OnItemPurchased(item, payload);
        }

        internal static void MarketPurchaseCancelled(PurchasableVirtualItem item)
        {
            if (OnMarketPurchaseCancelled != null) OnMarketPurchaseCancelled(item);
        }

        internal static void RestoreTransactionsStarted()
        {
            if (OnRestoreTransactionsStarted != null) OnRestoreTransactionsStarted();
        }

        internal static void RestoreTransactionsFinished(bool success)
        {
            if (OnRestoreTransactionsFinished != null) OnRestoreTransactionsFinished(success);
        }
    }
}
