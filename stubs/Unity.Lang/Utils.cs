// Stand-in for the Unity.Lang helpers: reads the balances the Soomla store stand-in records.
using Soomla.Store;

namespace Unity.Lang
{
    /// <summary>
    /// Reads an item's balance as recorded by the store.
    /// </summary>
    public static class Utils
    {
        /// <summary>The item's balance in PlayerPrefs; 0 until it is bought.</summary>
        public static int GetInt(string itemId)
        {
            return UnityEngine.PlayerPrefs.GetInt(StoreInventory.BalanceKey(itemId), 0);
        }
    }
}
