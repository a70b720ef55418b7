// Stand-in for the Soomla store's catalog interface: the game lists what it sells.
namespace Soomla.Store
{
    /// <summary>
    /// The game's catalog, given to <see cref="SoomlaStore.Initialize"/>.
    /// </summary>
    public interface IStoreAssets
    {
        int GetVersion();

        VirtualGood[] GetGoods();
    }
}
