// Stand-in for Plugin.InAppBilling (store billing): it connects, offers no product and no price, and nothing is ever paid.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Plugin.InAppBilling
{
    /// <summary>
    /// Reports a connection without contacting any store; in the library, ConnectAsync returns
    /// whether the billing service actually connected.
    /// </summary>
    public enum ItemType
    {
        InAppPurchase,
    }

    public enum PurchaseState
    {
        Purchased,
    }

    public class InAppBillingProduct
    {
        public string ProductId { get; set; }
        public long MicrosPrice { get; set; }
        public string CurrencyCode { get; set; }
    }

    public class InAppBillingPurchase
    {
        public string ProductId { get; set; }
        public PurchaseState State { get; set; }
    }

    public class InAppBillingPurchaseException : Exception
    {
    }

    public interface IInAppBilling
    {
        Task<bool> ConnectAsync(bool enablePendingPurchases);
        Task DisconnectAsync();
        Task<IEnumerable<InAppBillingProduct>> GetProductInfoAsync(ItemType itemType, params string[] productIds);
        Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType);
        Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType);
    }

    public static class CrossInAppBilling
    {
        public static IInAppBilling Current { get; } = new InAppBillingImplementation();
    }

    public class InAppBillingImplementation : IInAppBilling
    {
        private readonly List<InAppBillingPurchase> purchases = new List<InAppBillingPurchase>();
        private bool paid;

        /// <summary>
        /// For tests only: while set, purchases are paid and owned from then on; cleared, nothing is
        /// paid or owned again. Nothing else pays.
        /// </summary>
        public bool PaidForTest
        {
            get { return paid; }
            set
            {
                paid = value;
                if (!value)
                    purchases.Clear();
            }
        }

        public Task<bool> ConnectAsync(bool enablePendingPurchases)
        {
            return Task.FromResult(true);
        }

        public Task DisconnectAsync()
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Ignores the item type and ids and always gives an empty list, whereas the library
        /// returns the store's details for the requested ids.
        /// </summary>
        public Task<IEnumerable<InAppBillingProduct>> GetProductInfoAsync(ItemType itemType, params string[] productIds)
        {
            return Task.FromResult<IEnumerable<InAppBillingProduct>>(Array.Empty<InAppBillingProduct>());
        }

        /// <summary>
        /// Unpaid: null, as when the buyer does not complete the purchase.
        /// </summary>
        public Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType)
        {
            if (!paid)
                return Task.FromResult<InAppBillingPurchase>(null);
            InAppBillingPurchase purchase = new InAppBillingPurchase { ProductId = productId, State = PurchaseState.Purchased };
            purchases.Add(purchase);
            return Task.FromResult(purchase);
        }

        /// <summary>
        /// Gives only the purchases this instance recorded since PaidForTest was last cleared, not
        /// the store's record of the account.
        /// </summary>
        public Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType)
        {
            return Task.FromResult<IEnumerable<InAppBillingPurchase>>(purchases.ToArray());
        }
    }
}
