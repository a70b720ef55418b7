using System.Collections.Generic;

using Soomla.Store;

/// <summary>
/// Store catalog: a single lifetime good that removes ads, with no currencies, packs or categories.
/// </summary>
public class IStoreCredits : IStoreAssets 
{
	/// <summary>
	/// Bought once and kept; the market ID is BUILD_ID joined to the enum name.
	/// </summary>
	public static VirtualGood NO_ADS_LTVG = new LifetimeVG(
		"No Ads",
		"No More Ads!",
		PurchaseID.ItemID.removead.ToString(),
		new PurchaseWithMarket(PurchaseID.BUILD_ID + PurchaseID.ItemID.removead, 0.99));

	/// <summary>
	/// Raise this when the catalog changes so the store reloads its stored item data.
	/// </summary>
	public int GetVersion() {
		return 7;
	}

	public VirtualCurrency[] GetCurrencies() {
		// List the virtual currencies of the game.

		return new VirtualCurrency[]{};
	}

	public VirtualGood[] GetGoods() {
		// List the virtual goods of the game.

		return new VirtualGood[]{
			NO_ADS_LTVG
		};
	}

	public VirtualCurrencyPack[] GetCurrencyPacks() {
		// List the virtual currency packs of the game.

		return new VirtualCurrencyPack[]{};
	}

	public VirtualCategory[] GetCategories() {
		// List the virtual categories of the game.
		return new VirtualCategory[]{};
	}
}
