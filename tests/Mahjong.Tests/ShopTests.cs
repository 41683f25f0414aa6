using System.Linq;
using Android.Emulation;
using Host;
using Mahjong.Common.IAP;
using Salad;
using Salad.Billing;
using Xamarin.InAppBilling.Emulation;
using Xunit;

namespace Mahjong.Tests
{
	public class ShopTests
	{
		const string ChestId = "com.lorvivio.mahjong.coins_chest";

		static MainActivity Start()
		{
			var activity = (MainActivity)Launcher.Launch(typeof(MainActivity));
			App.RunUntil(() => PurchaseManager.Instance.Initialized);
			return activity;
		}

		static int Coins => AppSettingsManager.AppSettings.PlayerInfo.Coins;

		/// <summary>Awards the prizes that are due, as the game loop does.</summary>
		static void RunUntilCoins(int coins) => App.RunUntil(() =>
		{
			AppSettingsManager.AppSettings.ExecuteDelayedPrizeIfAny();
			return Coins == coins;
		});

		[Fact]
		public void BoughtCoinsArriveOnlyOnceTheStoreIsPaid()
		{
			App.FreshDevice();
			var activity = Start();
			int coins = Coins;

			PurchaseManager.Instance.Purchase(MahjongStoreProductDefinitions.CoinsChest);
			App.RunUntil(() => PurchaseManager.Instance.Ready);
			Assert.Contains(Device.StartedActivities, i => i.GetStringExtra("sku") == ChestId);
			AppSettingsManager.AppSettings.ExecuteDelayedPrizeIfAny();
			Assert.Equal(coins, Coins);

			Store.CompleteNextPurchase();
			PurchaseManager.Instance.Purchase(MahjongStoreProductDefinitions.CoinsChest);
			RunUntilCoins(coins + AppConstants.Currency.IAPCoins.RecieveNumCoinsChest);
			Launcher.Destroy(activity);
		}

		[Fact]
		public void APurchaseFoundAgainAtStartIsGrantedOnce()
		{
			App.FreshDevice();
			// Paid while the game was not running.
			var purchase = Store.Buy(ChestId);
			var activity = Start();
			int coins = AppConstants.Currency.InitialCoins + AppConstants.Currency.IAPCoins.RecieveNumCoinsChest;
			RunUntilCoins(coins);
			Launcher.Destroy(activity);

			// The store still owns it, as when the consume never reached it.
			Store.Own(purchase);
			activity = Start();
			Device.RunPending();
			AppSettingsManager.AppSettings.ExecuteDelayedPrizeIfAny();
			Assert.Equal(coins, Coins);
			Assert.Empty(Store.Owned);
			Launcher.Destroy(activity);
		}
	}
}
