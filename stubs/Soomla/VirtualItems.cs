// Stand-in for the Soomla store's catalog items.
namespace Soomla.Store
{
    /// <summary>
    /// Anything in the catalog, known by its item id.
    /// </summary>
    public abstract class VirtualItem
    {
        protected VirtualItem(string name, string description, string itemId)
        {
            Name = name;
            ItemId = itemId;
        }

        public string Name { get; private set; }

        public string ItemId { get; private set; }
    }

    /// <summary>
    /// An item that can be bought, and how it is paid for.
    /// </summary>
    public abstract class PurchasableVirtualItem : VirtualItem
    {
        protected PurchasableVirtualItem(string name, string description, string itemId, PurchaseType purchaseType)
            : base(name, description, itemId)
        {
            PurchaseType = purchaseType;
        }

        /// <summary>The item id.</summary>
        public string ID
        {
            get { return ItemId; }
        }

        public PurchaseType PurchaseType { get; private set; }
    }

    /// <summary>
    /// A good the player can own.
    /// </summary>
    public abstract class VirtualGood : PurchasableVirtualItem
    {
        protected VirtualGood(string name, string description, string itemId, PurchaseType purchaseType)
            : base(name, description, itemId, purchaseType)
        {
        }
    }

    /// <summary>
    /// A good bought once and kept for good.
    /// </summary>
    public class LifetimeVG : VirtualGood
    {
        public LifetimeVG(string name, string description, string itemId, PurchaseType purchaseType)
            : base(name, description, itemId, purchaseType)
        {
        }
    }

    /// <summary>
    /// A currency of the game.
    /// </summary>
    public class VirtualCurrency
    {
    }

    /// <summary>
    /// An amount of currency sold as one item.
    /// </summary>
    public class VirtualCurrencyPack
    {
    }

    /// <summary>
    /// A group of goods.
    /// </summary>
    public class VirtualCategory
    {
    }
}
