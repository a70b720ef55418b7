// Stand-in for the Soomla store's ways of paying for an item.
namespace Soomla.Store
{
    /// <summary>
    /// How an item is paid for.
    /// </summary>
    public abstract class PurchaseType
    {
    }

    /// <summary>
    /// Paid with real money through the market, under the market's product id.
    /// </summary>
    public class PurchaseWithMarket : PurchaseType
    {
        public PurchaseWithMarket(string productId, double price)
        {
            ProductId = productId;
            Price = price;
        }

        public string ProductId { get; private set; }

        public double Price { get; private set; }

        public override string ToString()
        {
            return ProductId + " at " + Price.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
