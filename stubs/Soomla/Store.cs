// Stand-in for the Soomla store plug-in, written for this project (it is not Soomla's code).
// There is no app store here: BuyItem prints the purchase asked and answers unpaid, so
// OnMarketPurchase never fires from a run; only a test's own call delivers a paid purchase.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Soomla.Store
{
    public interface IStoreAssets
    {
        int GetVersion();
        VirtualCurrency[] GetCurrencies();
        VirtualGood[] GetGoods();
        VirtualCurrencyPack[] GetCurrencyPacks();
        VirtualCategory[] GetCategories();
    }

    public abstract class VirtualItem
    {
        public string Name, ItemId;

        /// <summary>
        /// The description is dropped in this stub, whereas Soomla's VirtualItem keeps it as
        /// Description.
        /// </summary>
        protected VirtualItem(string name, string description, string itemId)
        {
            Name = name;
            ItemId = itemId;
        }
    }

    public class VirtualCurrency : VirtualItem
    {
        public VirtualCurrency(string name, string description, string itemId) : base(name, description, itemId) { }
    }

    public class VirtualCategory { }

    public abstract class PurchaseType { }

    public class PurchaseWithMarket : PurchaseType
    {
        public string ProductId;
        public double Price;

        public PurchaseWithMarket(string productId, double price)
        {
            ProductId = productId;
            Price = price;
        }
    }

    public abstract class PurchasableVirtualItem : VirtualItem
    {
        public PurchaseType PurchaseType;

        protected PurchasableVirtualItem(string name, string description, string itemId, PurchaseType purchaseType)
            : base(name, description, itemId)
        {
            PurchaseType = purchaseType;
        }
    }

    public class VirtualCurrencyPack : PurchasableVirtualItem
    {
        /// <summary>
        /// The currency amount and currency id are dropped here, whereas Soomla's pack keeps both.
        /// </summary>
        public VirtualCurrencyPack(string name, string description, string itemId, int currencyAmount, string currencyItemId, PurchaseType purchaseType)
            : base(name, description, itemId, purchaseType) { }
    }

    public abstract class VirtualGood : PurchasableVirtualItem
    {
        protected VirtualGood(string name, string description, string itemId, PurchaseType purchaseType)
            : base(name, description, itemId, purchaseType) { }
    }

    public class LifetimeVG : VirtualGood
    {
        public LifetimeVG(string name, string description, string itemId, PurchaseType purchaseType)
            : base(name, description, itemId, purchaseType) { }
    }

    public static class SoomlaStore
    {
        internal static IStoreAssets assets;

        /// <summary>
        /// Only stores the assets, whereas Soomla's Initialize also starts the store's billing.
        /// </summary>
        public static void Initialize(IStoreAssets storeAssets) => assets = storeAssets;
    }

    public delegate void MarketPurchaseHandler(PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extra);

    public static class StoreEvents
    {
        public static MarketPurchaseHandler OnMarketPurchase;
    }

    public static class StoreInventory
    {
        /// <summary>Asks the store for the item; no payment is made here, so nothing is bought.</summary>
        public static void BuyItem(string itemId)
        {
            // An id found in neither list makes First throw InvalidOperationException, whereas
            // Soomla throws its own VirtualItemNotFoundException.
            PurchasableVirtualItem item = SoomlaStore.assets.GetGoods().Concat<PurchasableVirtualItem>(SoomlaStore.assets.GetCurrencyPacks())
                .First(i => i.ItemId == itemId);
            var market = (PurchaseWithMarket)item.PurchaseType;
            Console.WriteLine($"[store] purchase asked: {item.Name} ({market.ProductId}, {market.Price}): unpaid, nothing bought");
        }
    }
}
