/*
 * Defines the Soomla store catalog: one currency, one pack of that currency, and a lifetime no-ads
 * good, with no categories.
 */
using UnityEngine;
using Soomla.Store;


public class MuffinRushAssets : IStoreAssets {

	public static VirtualCurrency MUFFIN_CURRENCY = new VirtualCurrency (
		"Muffins",		
		string.Empty, 
		MUFFIN_CURRENCY_ITEM_ID
	);
	/// <summary>
	/// A const, so the earlier static initializer can use it no matter where it is declared.
	/// </summary>
	public const string MUFFIN_CURRENCY_ITEM_ID = "currency_muffin";


	/// <summary>
	/// Product id and price feed PurchaseWithMarket; AD_Controller compares purchases by ItemId.
	/// </summary>
	public static VirtualCurrencyPack TENMUFF_PACK = new VirtualCurrencyPack (
		"10 Muffins",
		"Test refund of an item", 
		TENMUFF_PACK_PRODUCT_ID,
		10, 
		MUFFIN_CURRENCY_ITEM_ID,
		new PurchaseWithMarket (TENMUFF_PACK_PRODUCT_ID, 1.99)
	);
	public const string TENMUFF_PACK_PRODUCT_ID = "com.zalretec.highdive.2000";
	

 /// <summary>
 /// A lifetime good is bought once, which matches the permanent NO_ADS flag set when it is bought.
 /// </summary>
 public static VirtualGood NO_ADS_LTVG = new LifetimeVG (
     "No Ads", 
     "No More Ads!", 
     NO_ADS_LIFETIME_PRODUCT_ID,
     new PurchaseWithMarket(NO_ADS_LIFETIME_PRODUCT_ID,0.99)
 );

 public const string NO_ADS_LIFETIME_PRODUCT_ID = "com.zalretec.highdive.removeads";


	/// <summary>
	/// Fixed at 0, the catalog version reported to Soomla.
	/// </summary>
	public int GetVersion()
	{
		return 0;
	}


	public VirtualCurrency[] GetCurrencies()
	{
		return new VirtualCurrency[]{ MUFFIN_CURRENCY };
	}

	public VirtualGood[] GetGoods()
	{
		return new VirtualGood[]{NO_ADS_LTVG};
	}

	public VirtualCurrencyPack[] GetCurrencyPacks()
	{
		return new VirtualCurrencyPack[]{ TENMUFF_PACK };
	}

	public VirtualCategory[] GetCategories()
	{
		return new VirtualCategory[]{ };
	}

}  
