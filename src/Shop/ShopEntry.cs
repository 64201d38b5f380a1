/*
 * Describes one shop product and applies its rewards. The constructor copies the rewards map into
 * iapRewards and sums the known reward names into gold, health, mystery and double-coin totals.
 * The price property maps the tier through Tiers to dollar and euro amounts. Perform stores the
 * current time, then dispatches those totals to OnConsumeMethods and the analytics events.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace Shop {
	public class ShopEntry
	{

		public IapRewards iapRewards = new IapRewards();
		
		int tier, gold, mystery,health,doublecoin;
		public string title;

		public Promotion promotion;
		
		public ShopEntry(int tier, string title, Dictionary <string, int> rewards, Promotion promotion = null)
		{
			this.tier = tier;
			this.title = title;
			this.promotion = promotion;
			gold = 0; health = 0; mystery = 0; doublecoin = 0;
			
			// Name matching is exact. "keys" also feeds the health total, so {"health",5} plus
			// {"keys",3} gives 8. A null rewards map throws here.
			foreach(var reward in rewards.Keys){
					iapRewards.AddItem(reward, rewards[reward]);
			
				if(reward == "gold") gold += rewards[reward];
				if(reward == "mystery") mystery += rewards[reward];
				if(reward == "health") health += rewards[reward];
				if(reward == "keys") health += rewards[reward];
				if(reward == "double coin") doublecoin += rewards[reward];
			
			}
		}

		public int GoldAmount { 
			get{return gold;}
		}

		public int HealthAmount { 
			get{return health;}
		}
		public int MysteryAmount { 
			get{return mystery;}
		}
		
		public int DoubleCoin { 
			get{return doublecoin;}
		}
		
		public DolarEuro price {
			// A tier missing from fromIOS, such as 11, throws KeyNotFoundException when price is
			// read.
			get { return Tiers.fromIOS[tier];}
		}
		
		public void Perform(){
			
			PlayerPrefs.SetString("DontBuyFor", DateTime.Now.ToBinary().ToString());
			SingletonBehaviour<SWRVE_EventsManager>.instance.Send_Dont_Buy_For();
			
			// Mystery and double coin act only at exactly 1, while gold and health act at any
			// positive amount.
			if(doublecoin == 1){ OnConsumeMethods.DoubleCoin(); }
			if(gold > 0)
				OnConsumeMethods.Buy(gold);
			if(mystery == 1) 
				OnConsumeMethods.MysteryBox();
			if(health > 0) 
				OnConsumeMethods.Health(health);
			
			
			
			// Sends one combo event when both gold and health are positive, and otherwise one
			// event for each positive amount.
			if(gold > 0 && health > 0)
				SingletonBehaviour<SWRVE_EventsManager>.instance.BuyComboPack();
			else 
				{
					if(gold > 0) SingletonBehaviour<SWRVE_EventsManager>.instance.BuyGold();
					if(health > 0) SingletonBehaviour<SWRVE_EventsManager>.instance.BuyHealth_HardCurrency(SingletonBehaviour<ShopController>.instance.last_bought_item);
				}
		}

			

			public class Promotion{
				public int promotionDay;
				public int[] promotionIntervals = new int[] {5,10};

				public Promotion()
				{
				}

				public Promotion(int promotionDay, params int[] promotionIntervals)
				{
					this.promotionDay = promotionDay;
					// Promotion(3) gives promotionDay 3 and keeps {5, 10}, while Promotion(3, 7)
					// replaces the intervals with {7}.
					this.promotionIntervals = promotionIntervals.Length > 0 ? promotionIntervals : this.promotionIntervals;
				}
			}
			
		}
			
		#region Support classes

		public class DolarEuro{

			public double euro_d;
			public double dolar_d;

			public DolarEuro(double _dolar, double _euro)
			{
				dolar_d = _dolar;
				euro_d = _euro;
			}

			public string dolar {
				// F2 rounds to two decimals using the current culture, so 0.99 may print as 0,99.
				get {return dolar_d.ToString("F2") + GameSettings.DolarString;}
			} 

			public string euro {
				get { return euro_d.ToString("F2") + GameSettings.EuroString;}
			}
		}

		public class Tiers{
			/// <summary>
			/// Keys skip values such as 11, and ShopEntry.price throws for any tier that is not
			/// listed.
			/// </summary>
			public static Dictionary <int, DolarEuro> fromIOS = new Dictionary<int, DolarEuro>()
			{
				{1,new DolarEuro(_dolar : 0.99, _euro: 0.79)},
				{2,new DolarEuro(_dolar : 1.99, _euro: 1.59)},
				{3,new DolarEuro(_dolar : 2.99, _euro: 2.39)},
				{4,new DolarEuro(_dolar : 3.99, _euro: 2.99)},
				{5,new DolarEuro(_dolar : 4.99, _euro: 3.99)},
				{6,new DolarEuro(_dolar : 5.99, _euro: 4.99)},
				{7,new DolarEuro(_dolar : 6.99, _euro: 5.49)},
				{8,new DolarEuro(_dolar : 7.99, _euro: 5.99)},
				{9,new DolarEuro(_dolar : 8.99, _euro: 6.99)},
				{10,new DolarEuro(_dolar: 9.99, _euro: 7.99)},
				{12,new DolarEuro(_dolar: 11.99, _euro: 9.99)},
				{14,new DolarEuro(_dolar: 13.99, _euro: 9.99)},
				{13,new DolarEuro(_dolar: 12.99, _euro: 10.49)},
				{18,new DolarEuro(_dolar: 17.99, _euro: 14.49)},
				{20,new DolarEuro(_dolar: 19.99, _euro: 15.99)},
				{22,new DolarEuro(_dolar: 21.99, _euro: 17.99)},
				{29,new DolarEuro(_dolar: 28.99, _euro: 22.99)},
				{52,new DolarEuro(_dolar: 59.99, _euro: 44.99)},
				{48,new DolarEuro(_dolar: 47.99, _euro: 37.99)},
				{59,new DolarEuro(_dolar: 94.99, _euro: 74.99)},
				{60,new DolarEuro(_dolar: 99.99, _euro: 79.99)}
				
			};
	
				}

		#endregion
	}
