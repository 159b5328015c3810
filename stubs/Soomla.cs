// Stand-in for the Soomla store (billing): its goods list holds the ad-removal good, and BuyItem
// always answers unpaid: no purchase is made and no purchase event is raised.
using System;
using Soomla.Store;

namespace Soomla.Store
{
	public class VirtualGood
	{
		public string ItemId;
	}

	public static class StoreInventory
	{
		public static void BuyItem(string itemId) { Console.WriteLine("Store: " + itemId + " not bought, no payment made"); }
	}
}

namespace Soomla
{
	public static class SoomlaCore
	{
		public static readonly VirtualGood[] goods = { new VirtualGood { ItemId = "cartransporter_unlock_remove_ads" } };
	}
}
