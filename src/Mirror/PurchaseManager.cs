using System;
using EasyMobile;

namespace Mirror
{
	/// <summary>
	/// The shop menu's side of the store (EasyMobile's InAppPurchasing): owned products and
	/// restoring.
	/// </summary>
	public class PurchaseManager
	{
		public static PurchaseManager instance = new PurchaseManager();

		private Action onRestoreCompleted;

		private Action onRestoreFailed;

		private PurchaseManager()
		{
			InAppPurchasing.RestoreCompleted += () => onRestoreCompleted?.Invoke();
			InAppPurchasing.RestoreFailed += () => onRestoreFailed?.Invoke();
		}

		/// <summary>
		/// The store keeps no receipts here, so no product counts as owned.
		/// </summary>
		public bool IsOwned(UnityIAPProduct product)
		{
			return false;
		}

		/// <summary>
		/// Asks the store to restore; its answer calls onCompleted or onFailed.
		/// </summary>
		public void RestorePurchase(Action onCompleted, Action onFailed)
		{
			onRestoreCompleted = onCompleted;
			onRestoreFailed = onFailed;
			InAppPurchasing.RestorePurchases();
		}
	}
}
