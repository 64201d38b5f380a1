/*
 * Defines the shop's product tables. Each table maps a product id key to a ShopEntry that holds a
 * price tier, a display title, a rewards map and, in the SpecialPack tables, a promotion. Every
 * entry is built when the class is first touched, so a key repeated within one table makes the
 * Dictionary initializer throw and the type fails to initialize. ShopEntry sums each rewards map
 * into gold and health totals at construction. It resolves the tier through Tiers.fromIOS only
 * when price is read, so a tier absent from that table fails then, not here.
 */
using UnityEngine;
using System.Collections.Generic;
using Shop;

namespace Shop {
public static partial class ShopDictionaries {
	
	/* Upper string is product name */

	#region Default Tier 1

	public static Dictionary <string,ShopEntry> shopDictionary_Default_Tier1 = new Dictionary<string, ShopEntry>() {
		
		{
			"FO.1",new ShopEntry(
				tier : 1,
				title: "Special",
				rewards : new Dictionary<string, int>()
				{
					{"gold", 10000},
					{"health",5},
					
				}
			)
		},
		
		{
			"FO.2",new ShopEntry(
				tier : 1,
				title: "Bundle#1",
				rewards : new Dictionary<string, int>()
				{
					{"gold",100000},
					{"health",50},
					
				}
			)
		},
		
		{
			"FO.3",new ShopEntry(
				tier : 2,
				title: "Bundle#2",
				
				rewards : new Dictionary<string, int>()
				{
					{"gold",200000},
					{"health",100},
					
				}
			)
		},
		
		{
			"FO.4",new ShopEntry(
				tier : 3,
				title: "Bundle#3",
				rewards : new Dictionary<string, int>()
				{
					{"gold",350000},
					{"health",200},
					
				}
			)
		},
		
		{
			"FO.5",new ShopEntry(
				tier : 7,
				title: "Bundle#4",
				rewards : new Dictionary<string, int>()
				{
					{"gold",1000000},
					{"health",550},
					
				}
			)
		},
		
		{
			"FO.6",new ShopEntry(
				tier : 1,
				title: "Special$2",
				rewards : new Dictionary<string, int>()
				{
					{"gold",21000},
					{"health",10},
					
				}
			)
		}


	};
	
	#endregion
	#region Default Tier 2
	
	/// <summary>
	/// All six entries use tier 1, so each prices at 0.99 dollars and 0.79 euros through
	/// Tiers.fromIOS whatever its rewards. In Default Tier1, by contrast, FO.3, FO.4 and FO.5 use
	/// tiers 2, 3 and 7. Rewards match Default Tier1 for FO.1 to FO.5, while FO.6 gives 1000000
	/// gold and 550 health. Titles can repeat across entries, as with FO.4 and FO.6; only keys must
	/// be unique within a table.
	/// </summary>
	public static Dictionary <string,ShopEntry> shopDictionary_Default_Tier2 = new Dictionary<string, ShopEntry>() {
		
		{
			"FO.1",new ShopEntry(
				tier : 1,
				title: "1_tier",
				rewards : new Dictionary<string, int>()
				{
					{"gold", 10000},
					{"health",5},
					
				}
			)
		},
		
		{
			"FO.2",new ShopEntry(
				tier : 1,
				title: "Point",
				rewards : new Dictionary<string, int>()
				{
					{"gold",100000},
					{"health",50},
					
				}
			)
		},
		
		{
			"FO.3",new ShopEntry(
				tier : 1,
				title: "of",
				rewards : new Dictionary<string, int>()
				{
					{"gold",200000},
					{"health",100},
					
				}
			)
		},
		
		{
			"FO.4",new ShopEntry(
				tier : 1,
				title: "Bundle$2",
				rewards : new Dictionary<string, int>()
				{
					{"gold",350000},
					{"health",200},
					
				}
			)
		},
		
		{
			"FO.5",new ShopEntry(
				tier : 1,
				title: "Bundle$1",
				rewards : new Dictionary<string, int>()
				{
					{"gold",1000000},
					{"health",550},
					
				}
			)
		},
		
		{
			"FO.6",new ShopEntry(
				tier :1,
				title: "Bundle$2",
				rewards : new Dictionary<string, int>()
				{
					{"gold",1000000},
					{"health",550},
					
				}
			)
		}
	};
	
	#endregion
	#region Default Tier 3
	
	/// <summary>
	/// Matches Default Tier2 key for key, with the same tiers, titles and rewards, so both tables
	/// yield identical prices and rewards. A change meant for both must be made in each.
	/// </summary>
	public static Dictionary <string,ShopEntry> shopDictionary_Default_Tier3 = new Dictionary<string, ShopEntry>() {

		{
			"FO.1",new ShopEntry(
				tier : 1,
				title: "1_tier",
				rewards : new Dictionary<string, int>()
				{
					{"gold", 10000},
					{"health",5},
					
				}				
			)
		},
		
		{
			"FO.2",new ShopEntry(
				tier : 1,
				title: "Point",
				rewards : new Dictionary<string, int>()
				{
					{"gold",100000},
					{"health",50},
					
				}
			)
		},
		
		{
			"FO.3",new ShopEntry(
				tier : 1,
				title: "of",
				rewards : new Dictionary<string, int>()
				{
					{"gold",200000},
					{"health",100},
					
				}
			)
		},
		
		{
			"FO.4",new ShopEntry(
				tier : 1,
				title: "Bundle$2",
				rewards : new Dictionary<string, int>()
				{
					{"gold",350000},
					{"health",200},
					
				}
			)
		},
		
		{
			"FO.5",new ShopEntry(
				tier : 1,
				title: "Bundle$1",
				rewards : new Dictionary<string, int>()
				{
					{"gold",1000000},
					{"health",550},
					
				}
			)
		},
		
		{
			"FO.6",new ShopEntry(
				tier :1,
				title: "Bundle$2",
				rewards : new Dictionary<string, int>()
				{
					{"gold",1000000},
					{"health",550},
					
				}
			)
		}


	};
	
	#endregion
	#region Default Tier 4
	/// <summary>
	/// Matches Default Tier2 and Tier3 entry for entry. As in every table here, ShopEntry adds only
	/// the gold, health, keys, mystery and double coin rewards to its totals. A reward under any
	/// other name reaches iapRewards but none of the amounts that Perform acts on.
	/// </summary>
	public static Dictionary <string,ShopEntry> shopDictionary_Default_Tier4 = new Dictionary<string, ShopEntry>() {
		
		{
			"FO.1",new ShopEntry(
				tier : 1,
				title: "1_tier",
				rewards : new Dictionary<string, int>()
				{
					{"gold", 10000},
					{"health",5},
					
				}
			)
		},
		
		{
			"FO.2",new ShopEntry(
				tier : 1,
				title: "Point",
				rewards : new Dictionary<string, int>()
				{
					{"gold",100000},
					{"health",50},
					
				}
			)
		},
		
		{
			"FO.3",new ShopEntry(
				tier : 1,
				title: "of",
				rewards : new Dictionary<string, int>()
				{
					{"gold",200000},
					{"health",100},
					
				}
			)
		},
		
		{
			"FO.4",new ShopEntry(
				tier : 1,
				title: "Bundle$2",
				rewards : new Dictionary<string, int>()
				{
					{"gold",350000},
					{"health",200},
					
				}
			)
		},
		
		{
			"FO.5",new ShopEntry(
				tier : 1,
				title: "Bundle$1",
				rewards : new Dictionary<string, int>()
				{
					{"gold",1000000},
					{"health",550},
					
				}
			)
		},
		
		{
			"FO.6",new ShopEntry(
				tier :1,
				title: "Bundle$2",
				rewards : new Dictionary<string, int>()
				{
					{"gold",1000000},
					{"health",550},
					
				}
			)
		}


	};
	
	#endregion
	
	
	#region SpecialPack

	/// <summary>
	/// Carries the same products as Default Tier1, each with a Promotion. Promotion(n) sets
	/// promotionDay to n and, since no intervals are passed, keeps the default intervals {5, 10}.
	/// FO.6 differs from Default Tier1: tier 10 prices at 9.99 dollars and 7.99 euros, and it
	/// grants 2100000 gold and 55 health instead of 21000 and 10. Perform treats FO.6 as a combo
	/// because both its gold and health are above zero. It grants the gold through Buy and the
	/// health through Health.
	/// </summary>
	public static Dictionary <string,ShopEntry> shopDictionary_SpecialPack_Tier1 = new Dictionary<string, ShopEntry>() {
		
		{
			"FO.1",new ShopEntry(
				tier : 1,
				title: "Special",
				rewards : new Dictionary<string, int>()
				{
					{"gold", 10000},
					{"health",5},
					
				},
				promotion : new ShopEntry.Promotion(3)
			)
		},
		
		{
			"FO.2",new ShopEntry(
				tier : 1,
				title: "Bundle#1",
				rewards : new Dictionary<string, int>()
				{
					{"gold", 100000},
					{"health",50},
					
				},
				promotion : new ShopEntry.Promotion(14)
			)
		},
		
		{
			"FO.3",new ShopEntry(
				tier : 2,
				title: "Bundle#2",
				
				rewards : new Dictionary<string, int>()
				{
					{"gold",200000},
					{"health",100},
					
				},
				promotion : new ShopEntry.Promotion(14)
			)
		},
		
		{
			"FO.4",new ShopEntry(
				tier : 3,
				title: "Bundle#3",
				rewards : new Dictionary<string, int>()
				{
					{"gold",350000},
					{"health",200},
					
				},
				promotion : new ShopEntry.Promotion(30)
			)
		},
		
		{
			"FO.5",new ShopEntry(
				tier : 7,
				title: "Bundle#4",
				rewards : new Dictionary<string, int>()
				{
					{"gold",1000000},
					{"health",550},
					
				},
				promotion : new ShopEntry.Promotion(60)
			)
		},
		
		{
			"FO.6",new ShopEntry(
				tier : 10,
				title: "Special$2",
				rewards : new Dictionary<string, int>()
				{
					{"gold",2100000},
					{"health",55},
					
				},
				promotion : new ShopEntry.Promotion(2)
			)
		}


	};

	#endregion
	#region SpecialPack2

	/// <summary>
	/// This is Default Tier2 with promotions added in the same order as SpecialPack Tier1:
	/// promotion days 3, 14, 14, 30, 60 and 2 for FO.1 to FO.6. Every tier here is 1, so each entry
	/// still prices at 0.99 dollars. For example, FO.5 yields 1000000 gold and 550 health for that
	/// price.
	/// </summary>
	public static Dictionary <string,ShopEntry> shopDictionary_SpecialPack_Tier2 = new Dictionary<string, ShopEntry>() {
		
		{
			"FO.1",new ShopEntry(
				tier : 1,
				title: "1_tier",
				rewards : new Dictionary<string, int>()
				{
					{"gold", 10000},
					{"health",5},
					
				},
				promotion : new ShopEntry.Promotion(3)
			)
		},
		
		{
			"FO.2",new ShopEntry(
				tier : 1,
				title: "Point",
				rewards : new Dictionary<string, int>()
				{
					{"gold",100000},
					{"health",50},
					
				},
				promotion : new ShopEntry.Promotion(14)
			)
		},
		
		{
			"FO.3",new ShopEntry(
				tier : 1,
				title: "of",
				rewards : new Dictionary<string, int>()
				{
					{"gold",200000},
					{"health",100},
					
				},
				promotion : new ShopEntry.Promotion(14)
			)
		},
		
		{
			"FO.4",new ShopEntry(
				tier : 1,
				title: "Bundle$2",
				rewards : new Dictionary<string, int>()
				{
					{"gold",350000},
					{"health",200},
					
				},
				promotion : new ShopEntry.Promotion(30)
			)
		},
		
		{
			"FO.5",new ShopEntry(
				tier : 1,
				title: "Bundle$1",
				rewards : new Dictionary<string, int>()
				{
					{"gold",1000000},
					{"health",550},
					
				},
				promotion : new ShopEntry.Promotion(60)
			)
		},
		
		{
			"FO.6",new ShopEntry(
				tier :1,
				title: "Bundle$2",
				rewards : new Dictionary<string, int>()
				{
					{"gold",1000000},
					{"health",550},
					
				},
				promotion : new ShopEntry.Promotion(2)
			)
		}


	};

	#endregion
	#region SpecialPack3

	/// <summary>
	/// Identical to SpecialPack Tier2 in every field. Each Promotion is a separate instance, and
	/// its field initializer creates a new intervals array. Changing one entry's promotionIntervals
	/// therefore leaves every other entry unchanged.
	/// </summary>
	public static Dictionary <string,ShopEntry> shopDictionary_SpecialPack_Tier3 = new Dictionary<string, ShopEntry>() {
		
		{
			"FO.1",new ShopEntry(
				tier : 1,
				title: "1_tier",
				rewards : new Dictionary<string, int>()
				{
					{"gold", 10000},
					{"health",5},
					
				},
				promotion : new ShopEntry.Promotion(3)
			)
		},
		
		{
			"FO.2",new ShopEntry(
				tier : 1,
				title: "Point",
				rewards : new Dictionary<string, int>()
				{
					{"gold",100000},
					{"health",50},
					
				},
				promotion : new ShopEntry.Promotion(14)
			)
		},
		
		{
			"FO.3",new ShopEntry(
				tier : 1,
				title: "of",
				rewards : new Dictionary<string, int>()
				{
					{"gold",200000},
					{"health",100},
					
				},
				promotion : new ShopEntry.Promotion(14)
			)
		},
		
		{
			"FO.4",new ShopEntry(
				tier : 1,
				title: "Bundle$2",
				rewards : new Dictionary<string, int>()
				{
					{"gold",350000},
					{"health",200},
					
				},
				promotion : new ShopEntry.Promotion(30)
			)
		},
		
		{
			"FO.5",new ShopEntry(
				tier : 1,
				title: "Bundle$1",
				rewards : new Dictionary<string, int>()
				{
					{"gold",1000000},
					{"health",550},
					
				},
				promotion : new ShopEntry.Promotion(60)
			)
		},
		
		{
			"FO.6",new ShopEntry(
				tier :1,
				title: "Bundle$2",
				rewards : new Dictionary<string, int>()
				{
					{"gold",1000000},
					{"health",550},
					
				},
				promotion : new ShopEntry.Promotion(2)
			)
		}


	};

	#endregion	
	#region SpecialPack4

	/// <summary>
	/// Identical to SpecialPack Tier2 and Tier3. Keys act as store product ids: ShopController
	/// queries the store with the keys of shopDictionary_ForCurrentVersion, and Consume indexes
	/// that table with a purchased productId. A key must therefore match its store id exactly,
	/// including case.
	/// </summary>
	public static Dictionary <string,ShopEntry> shopDictionary_SpecialPack_Tier4 = new Dictionary<string, ShopEntry>() {
		
		{
			"FO.1",new ShopEntry(
				tier : 1,
				title: "1_tier",
				rewards : new Dictionary<string, int>()
				{
					{"gold", 10000},
					{"health",5},
					
				},
				promotion : new ShopEntry.Promotion(3)
			)
		},
		
		{
			"FO.2",new ShopEntry(
				tier : 1,
				title: "Point",
				rewards : new Dictionary<string, int>()
				{
					{"gold",100000},
					{"health",50},
					
				},
				promotion : new ShopEntry.Promotion(14)
			)
		},
		
		{
			"FO.3",new ShopEntry(
				tier : 1,
				title: "of",
				rewards : new Dictionary<string, int>()
				{
					{"gold",200000},
					{"health",100},
					
				},
				promotion : new ShopEntry.Promotion(14)
			)
		},
		
		{
			"FO.4",new ShopEntry(
				tier : 1,
				title: "Bundle$2",
				rewards : new Dictionary<string, int>()
				{
					{"gold",350000},
					{"health",200},
					
				},
				promotion : new ShopEntry.Promotion(30)
			)
		},
		
		{
			"FO.5",new ShopEntry(
				tier : 1,
				title: "Bundle$1",
				rewards : new Dictionary<string, int>()
				{
					{"gold",1000000},
					{"health",550},
					
				},
				promotion : new ShopEntry.Promotion(60)
			)
		},
		
		{
			"FO.6",new ShopEntry(
				tier :1,
				title: "Bundle$2",
				rewards : new Dictionary<string, int>()
				{
					{"gold",1000000},
					{"health",550},
					
				},
				promotion : new ShopEntry.Promotion(2)
			)
		}


	};

	#endregion
	
	
}
}
