// Stand-in for the Soomla store's inventory: its market never charges, so a purchase is cancelled unless a test completes it.
using UnityEngine;

namespace Soomla.Store
{
    /// <summary>
    /// Buys catalog items; the balance of each item is kept in PlayerPrefs.
    /// </summary>
    public static class StoreInventory
    {
        /// <summary>
        /// Starts buying the item; the stand-in market is not paid, so the purchase is cancelled.
        /// </summary>
        public static void BuyItem(string itemId)
        {
            PurchasableVirtualItem item = Get(itemId);
            Engine.Print("Soomla: buying " + item.Name + " (" + item.PurchaseType + ")");
            StoreEvents.ItemPurchaseStarted(item);
            Engine.Print("Soomla: the market was not paid; purchase of " + item.ItemId + " cancelled");
            StoreEvents.MarketPurchaseCancelled(item);
        }

        /// <summary>
        /// Completes a purchase of the item as if the market had been paid, records its balance 1 and raises
        /// OnItemPurchased. Only the tests call it (they see internals); nothing in the game or the player does.
        /// </summary>
        internal static void CompletePurchase(string itemId)
        {
            PurchasableVirtualItem item = Get(itemId);
            PlayerPrefs.SetInt(MarketKey(itemId), 1);
            PlayerPrefs.SetInt(BalanceKey(itemId), 1);
            Engine.Print("Soomla: purchase of " + item.ItemId + " completed");
            StoreEvents.ItemPurchased(item, "");
        }

        /// <summary>The PlayerPrefs key of the item's balance.</summary>
        internal static string BalanceKey(string itemId)
        {
            return "soomla_balance_" + itemId;
        }

        /// <summary>The PlayerPrefs key of the market's record that the item was bought.</summary>
        internal static string MarketKey(string itemId)
        {
            return "soomla_market_" + itemId;
        }

        private static PurchasableVirtualItem Get(string itemId)
        {
            PurchasableVirtualItem item = SoomlaStore.Find(itemId);
            if (item == null)
            {
                throw new VirtualItemNotFoundException(itemId);
            }
            return item;
        }
    }
}
