// Stand-in for EasyMobile's in-app purchasing, a plain stand-in for the store: it answers unpaid.
// A purchase fails and a restore restores nothing, unless a test's own call sets PurchasesSucceed
// (nothing in the game or the start sets it). The answer comes at once, inside the call.
using System;

namespace EasyMobile
{
    public static class InAppPurchasing
    {
        public static bool PurchasesSucceed;

        public static event Action<IAPProduct> PurchaseCompleted;
        public static event Action<IAPProduct> PurchaseFailed;
        public static event Action RestoreCompleted;
        public static event Action RestoreFailed;

        public static void Purchase(string productName)
        {
            var product = new IAPProduct { id = productName };
            if (PurchasesSucceed) PurchaseCompleted?.Invoke(product);
            else PurchaseFailed?.Invoke(product);
        }

        public static void RestorePurchases()
        {
            if (PurchasesSucceed) RestoreCompleted?.Invoke();
            else RestoreFailed?.Invoke();
        }
    }
}
