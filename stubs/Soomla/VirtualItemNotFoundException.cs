// Stand-in for the Soomla store's error for an item id that is not in the catalog.
using System;

namespace Soomla.Store
{
    /// <summary>
    /// Thrown for an item id that is not in the catalog.
    /// </summary>
    public class VirtualItemNotFoundException : Exception
    {
        public VirtualItemNotFoundException(string itemId)
            : base("No item with id " + itemId + " in the store's catalog")
        {
        }
    }
}
