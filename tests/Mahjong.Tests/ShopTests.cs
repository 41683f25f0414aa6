using System;
using Android.Emulation;
using Mahjong.Common.IAP;
using Salad;
using Salad.Billing;
using Xamarin.InAppBilling.Emulation;
using Xunit;

namespace Mahjong.Tests
{
	public class ShopTests : IDisposable
	{
		const string ChestId = "com.lorvivio.mahjong.coins_chest";
		const int Chest = AppConstants.Currency.IAPCoins.RecieveNumCoinsChest;

		public void Dispose() => Player.StopRunning();

		static MainActivity Start()
		{
			var activity = Player.Start();
			App.RunUntil(() => PurchaseManager.Instance.Initialized);
			return activity;
		}

		static int Coins => AppSettingsManager.AppSettings.PlayerInfo.Coins;

		[Fact]
		public void BoughtCoinsArriveOnlyOnceTheStoreIsPaid()
		{
			App.FreshDevice();
			var activity = Start();
			int coins = Coins;

			PurchaseManager.Instance.Purchase(MahjongStoreProductDefinitions.CoinsChest);
			App.RunUntil(() => PurchaseManager.Instance.Ready);
			Assert.Contains(Device.StartedActivities, i => i.GetStringExtra("sku") == ChestId);
			Player.OnGame(() => { });
			Assert.Equal(coins, Coins);

			Store.CompleteNextPurchase();
			PurchaseManager.Instance.Purchase(MahjongStoreProductDefinitions.CoinsChest);
			App.RunUntil(() => Coins == coins + Chest);
			Player.Stop(activity);
		}

		[Fact]
		public void APurchaseFoundAgainAtStartIsGrantedOnce()
		{
			App.FreshDevice();
			// Paid while the game was not running.
			var purchase = Store.Buy(ChestId);
			var activity = Start();
			int coins = AppConstants.Currency.InitialCoins + Chest;
			App.RunUntil(() => Coins == coins);
			Player.Stop(activity);

			// The store owns it again, as when the consume never reached it.
			Store.Own(purchase);
			activity = Start();
			Player.OnGame(() => { });
			Assert.Equal(coins, Coins);
			Assert.Empty(Store.Owned);
			Player.Stop(activity);
		}
	}
}
