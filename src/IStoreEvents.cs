/*
 * Connects store events to the game's interface. Start subscribes the purchase handlers and
 * initializes the store if it isn't already, and OnDestroy removes those handlers. When a purchase
 * or a restore starts, a progress bar is shown. The completion, cancel and error handlers each
 * close it before showing a popup or reporting an error. Restore handlers are added separately
 * through InitializeRestoreTransactionEvents, guarded by a static flag so they are subscribed only
 * once across instances.
 */
using UnityEngine;
using Soomla.Store;
using System.Linq.Expressions;

public class IStoreEvents : MonoBehaviour {

	static bool isRestoreTransactionInitialized;

	void Start () 
	{
		StoreEvents.OnSoomlaStoreInitialized += OnSoomlaStoreInitialized;
		StoreEvents.OnItemPurchaseStarted += OnItemPurchaseStarted;
		StoreEvents.OnItemPurchased += OnItemPurchased;
		StoreEvents.OnMarketPurchaseCancelled += OnMarketPurchaseCancelled;
		StoreEvents.OnUnexpectedStoreError += OnUnexpectedStoreError;

		// Handlers are attached first so OnSoomlaStoreInitialized can hear this initialization;
		// the guard stops a second instance from initializing the store again.
		if (!SoomlaStore.Initialized)
			SoomlaStore.Initialize(new IStoreCredits ());
	}

	/// <summary>
	/// The handlers added in Start go with this instance, so a reloaded scene's copy adds its own.
	/// </summary>
	void OnDestroy ()
	{
		StoreEvents.OnSoomlaStoreInitialized -= OnSoomlaStoreInitialized;
		StoreEvents.OnItemPurchaseStarted -= OnItemPurchaseStarted;
		StoreEvents.OnItemPurchased -= OnItemPurchased;
		StoreEvents.OnMarketPurchaseCancelled -= OnMarketPurchaseCancelled;
		StoreEvents.OnUnexpectedStoreError -= OnUnexpectedStoreError;
	}

	public void InitializeRestoreTransactionEvents() 
	{
		if (!isRestoreTransactionInitialized) 
		{
			// Because the flag is static, later instances skip this block and add no duplicate
			// restore handlers.
			isRestoreTransactionInitialized = true;

			StoreEvents.OnRestoreTransactionsStarted += OnRestoreTransactionsStarted;
			StoreEvents.OnRestoreTransactionsFinished += OnRestoreTransactionsFinished;
		}
	}

	#region In App Purchase Callbacks

	void OnSoomlaStoreInitialized()
	{
		// Ad setup and the remove-ad button check wait until the store is ready.
		AdService.Instance.Init ();

		Singleton<ContextMenu>.Instance.CheckToRemoveAdButton ();
	}

	void OnItemPurchaseStarted(PurchasableVirtualItem pv)
	{
		Notification.Notify.ShowProgressBar ();
	}

	void OnItemPurchased(PurchasableVirtualItem pv, string s)
	{
		Notification.Notify.CloseProgressBar ();

		// Only the remove-ads item turns ads off and gets its own message; any other item gets the
		// generic success popup.
		if (pv.ID == PurchaseID.ItemID.removead.ToString ()) 
		{
			AdService.RemoveAds();

			Notification.Notify.ShowPopUP(Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.congratulation)), Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.removed_all_ad)));
		} 
		else 
		{
			Notification.Notify.ShowPopUP(Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.congratulation)), Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.successfully_purchased)));
		}
	}

	void OnRestoreTransactionsStarted()
	{
		Notification.Notify.ShowProgressBar ();
	}

	void OnMarketPurchaseCancelled(PurchasableVirtualItem pv)
	{
		Notification.Notify.CloseProgressBar ();

		// A cancelled market purchase is reported with the same error as an unexpected store
		// error.
		Notification.Notify.ReportError(Notification.Exceptions.PURCHASE_ERROR);
	}

	void OnRestoreTransactionsFinished(bool success)
	{
		Notification.Notify.CloseProgressBar ();

		// A failed restore reports the restore-specific error instead of a popup.
		if (success) 
		{
			Notification.Notify.ShowPopUP(Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.congratulation)), Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.restored_all_items)));
		} 
		else 
		{
			Notification.Notify.ReportError(Notification.Exceptions.RESTORE_PURCHASE_ERROR);
		}
	}

	void OnUnexpectedStoreError(int error) 
	{
		Notification.Notify.CloseProgressBar ();

		Notification.Notify.ReportError(Notification.Exceptions.PURCHASE_ERROR);
	}

	#endregion
}
