using System;
using Android.Emulation;
using Mahjong.GameModel;
using Mahjong.Screens;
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

		[Fact]
		public void AThemeBoughtWithCoinsIsUnlockedAndPlayable()
		{
			App.FreshDevice();
			var activity = Player.Start();
			var settings = AppSettingsManager.AppSettings;
			Player.OnGame(() => Player.Menu.StartNewGameByShowingThemeSelectDialog(LevelDifficulty.Easy, 0));
			var themes = (ThemeDialog)Player.Menu.ActiveChild;
			Player.Settled(themes);

			Player.Tap(themes, (int)ThemeManager.Theme.Food);
			Player.Tap(themes.ActiveChild, ConfirmDialog.ButtonIndexes.OK_BUTTON);
			Assert.True(settings.IsThemeUnlocked(ThemeManager.Theme.Food));
			Assert.Equal(AppConstants.Currency.InitialCoins - AppConstants.Currency.IAPTilesets.TilesetFoodCostInCoins, Coins);

			Player.Tap(themes, (int)ThemeManager.Theme.Food);
			App.RunUntil(() => MahjongGame.Current.CurrentScreen == "gameModel");
			Assert.Equal(ThemeManager.Theme.Food, settings.CurrentLevelStartingState.CurrentLevelTheme);
			Player.Stop(activity);
		}
	}
}
