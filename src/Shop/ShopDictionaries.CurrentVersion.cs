/*
 * Builds one lookup from every purchasable product ID to its ShopEntry by merging three tables: a
 * tier table declared in another part of this partial class, the legacy "v1_" gold packs, and
 * entries sold in every version. The static constructor runs the merge once, before the class is
 * first used. Static field initializers run before the static constructor body, so both local
 * tables are already filled when they are copied in.
 */
using System;
using System.Collections.Generic;

namespace Shop
{
	public partial class ShopDictionaries
	{
		/// <summary>
		/// Starts empty and is only filled by the static constructor; because it is public and not
		/// readonly, other code can still add to it or replace it afterwards.
		/// </summary>
		public static Dictionary<string, ShopEntry> shopDictionary_ForCurrentVersion = new Dictionary< string, ShopEntry >();
		
		/// <summary>
		/// Each value pairs a number and a display title with a payout of item names to amounts;
		/// for example, "v1_gold_safe" pays 250000 gold plus 10 keys.
		/// </summary>
		private static Dictionary<string, ShopEntry> onPurchaseV1 = new Dictionary< string, ShopEntry >()
        {              
            { "v1_pocket_change", new ShopEntry(3, "Pocket Change", new Dictionary<string, int>() { { "gold", 30000 } }) },
            { "v1_gold_stack", new ShopEntry(4, "Gold Stack", new Dictionary<string, int>() { { "gold", 50000 } }) },
            { "v1_trunk_full_of_gold", new ShopEntry(6, "Trunk Full Of Gold", new Dictionary<string, int>() { { "gold", 125000 } }) },                
            { "v1_gold_safe", new ShopEntry(12, "Gold Safe", new Dictionary<string, int>() { { "gold", 250000 }, { "keys", 10 } }) },                
            { "v1_gold_trailer", new ShopEntry(22, "Gold Trailer", new Dictionary<string, int>() { { "gold", 500000 }, { "keys", 30}, { "mystery", 1 } }) },                
            { "v1_gold_vault", new ShopEntry(48, "Gold Vault", new Dictionary<string, int>() { { "gold", 1000000 }, { "keys", 100 }, { "mystery", 1 } }) }			
        };        
        
        
        private static Dictionary<string, ShopEntry> onPurchaseAllVersions = new Dictionary< string, ShopEntry >()
        {
        	{ "double_1", new ShopEntry(7, "Double Coin", new Dictionary<string, int>() { { "double coin", 1 } }) },
            { "mb", new ShopEntry(14, "Mystery Box", new Dictionary<string, int>() { { "mystery", 1 } }) },
            { "smart_deal", new ShopEntry(20, "Smart Deal", new Dictionary<string, int>() { { "mystery", 1 }, { "health", 15 }, { "double coin", 1 } }) },

            { "hp_1", new ShopEntry(4, "A Few Lives", new Dictionary<string, int>() { { "health", 8 } }) },
            { "hp_2", new ShopEntry(6, "Mini Bonus", new Dictionary<string, int>() { { "health", 20 } }) },
            { "hp_3", new ShopEntry(12, "Big Bonus", new Dictionary<string, int>() { { "health", 50 } }) }			
        };
        
		
		/// <summary>
		/// Runs once, before the class is first used. The three source tables have no shared product
		/// IDs, so the order they are merged in doesn't change the result.
		/// </summary>
		static ShopDictionaries()
		{
			// The tier table is copied in first, and each later AddRange call adds to this same
			// dictionary instead of rebuilding it.
			ExtensionMethods.DictionaryExtensions.AddRange<string, ShopEntry>(shopDictionary_ForCurrentVersion, shopDictionary_Default_Tier3);
			// we're including old versions payouts to shopDictionary_ForCurrentVersion (to assure backward compatibility)
			ExtensionMethods.DictionaryExtensions.AddRange<string, ShopEntry>(shopDictionary_ForCurrentVersion, onPurchaseAllVersions);
			ExtensionMethods.DictionaryExtensions.AddRange<string, ShopEntry>(shopDictionary_ForCurrentVersion, onPurchaseV1);
		}
		
	}
}
