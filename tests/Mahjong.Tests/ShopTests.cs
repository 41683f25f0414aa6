/*
 * Checks the shop end to end on a fresh device: buying shuffles and themes with coins, the
 * not-enough-coins path, buying coins through the emulated store, a purchase still owned at start,
 * and the one-time newsletter and Facebook rewards. Start resets the device and waits for the
 * purchase manager. OpenShop enters through the menu's currency counters, and Collect waits for a
 * reward's total and pop-up. Expected totals come from the currency constants, and Dispose stops
 * the player after every test.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Emulation;
using Mahjong.GameModel;
using Mahjong.Screens;
using Newsletter;
using Salad;
using Salad.Billing;
using Xamarin.InAppBilling.Emulation;
using Xunit;
using Coins = Salad.AppConstants.Currency.IAPCoins;
using Rewards = Salad.AppConstants.Currency.Rewards;
using Shuffles = Salad.AppConstants.Currency.IAPShuffles;

namespace Mahjong.Tests
{
	public class ShopTests : IDisposable
	{
		/// <summary>
		/// The product that APurchaseFoundAgainAtStartIsGrantedOnce buys outside the game.
		/// </summary>
		const string ChestId = "com.lorvivio.mahjong.coins_chest";

		public void Dispose() => Player.StopRunning();

		/// <summary>
		/// Read anew each time, since the settings object it comes from can be replaced.
		/// </summary>
		static PlayerInfo Wallet => AppSettingsManager.AppSettings.PlayerInfo;

		static MainActivity Start()
		{
			App.FreshDevice();
			var activity = Player.Start();
			// Shop actions need the purchase manager, so every test waits here for it before doing
			// anything.
			App.RunUntil(() => PurchaseManager.Instance.Initialized);
			return activity;
		}

		/// <summary>Opens the shop from the main menu's coins counter (0) or shuffles counter (1).</summary>
		static PurchaseScreen OpenShop(int counter)
		{
			// Single fails unless the menu holds exactly one CurrencyControls.
			Player.Tap(Player.Menu.Children.OfType<CurrencyControls>().Single(), counter);
			var shop = (PurchaseScreen)Player.Menu.ActiveChild;
			Player.Settled(shop);
			return shop;
		}

		/// <summary>Waits for the coins and collects the reward's pop-up in the shop.</summary>
		static void Collect(PurchaseScreen shop, int coins)
		{
			// Waits until the total is exactly the given coins and a pop-up is showing, then
			// dismisses the pop-up with its button 0.
			App.RunUntil(() => Wallet.Coins == coins && shop.ActiveChild is AutomaticRewardCollectDialog);
			Player.Tap(shop.ActiveChild, 0);
		}

		/// <summary>Opens the newsletter's e-mail dialog on the coins tab, types the address and confirms it.</summary>
		static void SubscribeWith(PurchaseScreen shop, string address)
		{
			Player.Tap(shop, PurchaseScreen.ButtonIndexes.SubscribeForCoins);
			App.RunUntil(() => DialogWindows.Showing.Count == 1);
			var email = (AlertDialog)DialogWindows.Showing[0];
			DialogWindows.EnterText(email, address);
			// The address is confirmed with the dialog's Negative button.
			email.GetButton((int)DialogButtonType.Negative).PerformClick();
		}

		[Fact]
		public void ShufflesAreBoughtWithCoinsInTheShop()
		{
			var activity = Start();
			var shop = OpenShop(1);
			// The shuffles counter opens the shop on the shuffle tab.
			Assert.Equal(PurchaseScreen.ButtonIndexes.ShuffleTab, shop.SelectedTab);

			Player.Tap(shop, PurchaseScreen.ButtonIndexes.PurchaseBucketOfShuffle);
			// A bucket costs PurchaseBucketCoins and adds RecieveNumShufflesBucket at once,
			// without going through the store.
			Assert.Equal((AppConstants.Currency.InitialCoins - Shuffles.PurchaseBucketCoins, AppConstants.Currency.InitialShuffles + Shuffles.RecieveNumShufflesBucket),
				(Wallet.Coins, Wallet.Shuffles));
			Player.Stop(activity);
		}

		[Fact]
		public void WithTooFewCoinsNothingIsBoughtAndTheShopSaysSo()
		{
			var activity = Start();
			// One coin short of the wagon's price.
			Player.OnGame(() => Wallet.Coins = Shuffles.PurchaseWagonCostCoins - 1);
			var shop = OpenShop(1);
			Player.Tap(shop, PurchaseScreen.ButtonIndexes.PurchaseWagonOfShuffle);
			App.RunUntil(() => shop.ActiveChild is MessageDialog);
			Assert.Equal(MahjongGame.Current.GetResourceString("Dialog/NoMoneyForItem"), ((MessageDialog)shop.ActiveChild).Message);
			// After the refusal the shop switches to its coins tab.
			Assert.Equal(PurchaseScreen.ButtonIndexes.CoinsTab, shop.SelectedTab);
			Assert.Equal((Shuffles.PurchaseWagonCostCoins - 1, AppConstants.Currency.InitialShuffles), (Wallet.Coins, Wallet.Shuffles));
			Player.Tap(shop.ActiveChild, MessageDialog.ButtonIndexes.OK_BUTTON);
			Player.Tap(shop, PurchaseScreen.ButtonIndexes.Close);

			// A theme too dear opens the shop on its coins with the same message.
			Player.OnGame(() => Player.Menu.StartNewGameByShowingThemeSelectDialog(LevelDifficulty.Easy, 0));
			var themes = (ThemeDialog)Player.Menu.ActiveChild;
			Player.Settled(themes);
			Player.Tap(themes, (int)ThemeManager.Theme.Jewels);
			Player.Tap(themes.ActiveChild, ConfirmDialog.ButtonIndexes.OK_BUTTON);
			shop = (PurchaseScreen)themes.ActiveChild;
			App.RunUntil(() => shop.ActiveChild is MessageDialog);
			// The theme stays locked and the coins are untouched.
			Assert.False(AppSettingsManager.AppSettings.IsThemeUnlocked(ThemeManager.Theme.Jewels));
			Assert.Equal(Shuffles.PurchaseWagonCostCoins - 1, Wallet.Coins);
			Player.Stop(activity);
		}

		[Fact]
		public void AThemeBoughtWithCoinsIsUnlockedAndPlayable()
		{
			var activity = Start();
			var settings = AppSettingsManager.AppSettings;
			Player.OnGame(() => Player.Menu.StartNewGameByShowingThemeSelectDialog(LevelDifficulty.Easy, 0));
			var themes = (ThemeDialog)Player.Menu.ActiveChild;
			Player.Settled(themes);

			// On a locked theme the first tap asks to buy it, and OK pays and unlocks it.
			Player.Tap(themes, (int)ThemeManager.Theme.Food);
			Player.Tap(themes.ActiveChild, ConfirmDialog.ButtonIndexes.OK_BUTTON);
			Assert.True(settings.IsThemeUnlocked(ThemeManager.Theme.Food));
			Assert.Equal(AppConstants.Currency.InitialCoins - AppConstants.Currency.IAPTilesets.TilesetFoodCostInCoins, Wallet.Coins);

			// Tapping the now unlocked theme starts the game with it.
			Player.Tap(themes, (int)ThemeManager.Theme.Food);
			App.RunUntil(() => MahjongGame.Current.CurrentScreen == "gameModel");
			Assert.Equal(ThemeManager.Theme.Food, settings.CurrentLevelStartingState.CurrentLevelTheme);
			Player.Stop(activity);
		}

		[Fact]
		public void BoughtCoinsArriveOnceAndOnlyWhenTheStoreIsPaid()
		{
			var activity = Start();
			int coins = Wallet.Coins;
			var shop = OpenShop(0);

			Player.Tap(shop, PurchaseScreen.ButtonIndexes.PurchasePouchOfGold);
			// Tapping a coins pack starts the store activity for its product id.
			Assert.Contains(Device.StartedActivities, i => i.GetStringExtra("sku") == "com.lorvivio.mahjong.coins_pouch");
			// The store flow was not completed, so the manager becomes ready again and no coins
			// are added.
			App.RunUntil(() => PurchaseManager.Instance.Ready);
			Player.OnGame(() => { });
			Assert.Equal(coins, Wallet.Coins);

			// Makes the next store flow end in payment.
			Store.CompleteNextPurchase();
			Player.Tap(shop, PurchaseScreen.ButtonIndexes.PurchasePouchOfGold);
			Collect(shop, coins + Coins.RecieveNumCoinsPouch);
			Player.OnGame(() => { });
			Assert.Equal(coins + Coins.RecieveNumCoinsPouch, Wallet.Coins);
			// The bought pack was consumed, so the store no longer owns it.
			Assert.Empty(Store.Owned);
			Player.Stop(activity);
		}

		[Fact]
		public void APurchaseFoundAgainAtStartIsGrantedOnce()
		{
			App.FreshDevice();
			// Paid while the game was not running.
			var purchase = Store.Buy(ChestId);
			var activity = Player.Start();
			int coins = AppConstants.Currency.InitialCoins + Coins.RecieveNumCoinsChest;
			// At start the game finds the owned chest and grants it.
			App.RunUntil(() => Wallet.Coins == coins);
			Player.Stop(activity);

			// The store owns it again, as when the consume never reached it.
			Store.Own(purchase);
			activity = Player.Start();
			// Found again, the chest is consumed but not granted a second time, so the coins stay
			// at one chest's worth.
			App.RunUntil(() => Store.Owned.Count == 0);
			Player.OnGame(() => { });
			Assert.Equal(coins, Wallet.Coins);
			Player.Stop(activity);
		}

		[Fact]
		public void TheNewsletterAndTheFacebookPageEachRewardOnce()
		{
			// Records the sign-ups the app sends; the using declaration stops it at the end.
			using var newsletter = new NewsletterServer();
			var activity = Start();
			int coins = Wallet.Coins;
			var shop = OpenShop(0);

			SubscribeWith(shop, "player@example.com");
			// The += also keeps the expected total for the Facebook reward below.
			Collect(shop, coins += Rewards.NewsletterRewardCoins);
			// The sign-up carries the game's name, the address and the platform.
			Assert.Equal(("Mahjong", "player@example.com", "ANDROID"), newsletter.SignUps.Single());

			Player.Tap(shop, PurchaseScreen.ButtonIndexes.FacebookForCoins);
			Assert.Contains(Device.StartedActivities, i => i.Action == Intent.ActionView && i.Data.ToString() == PurchaseScreen.FACEBOOK_URL);
			Collect(shop, coins += Rewards.FacebookRewardCoins);

			// Both offers are spent, on either tab.
			Player.Tap(shop, PurchaseScreen.ButtonIndexes.SubscribeForCoins);
			Player.Tap(shop, PurchaseScreen.ButtonIndexes.ShuffleTab);
			Player.Tap(shop, PurchaseScreen.ButtonIndexes.FacebookForShuffles);
			Player.Tap(shop, PurchaseScreen.ButtonIndexes.SubscribeForShuffles);
			Player.OnGame(() => { });
			// Tapping spent offers opens no dialog and changes neither total.
			Assert.Empty(DialogWindows.Showing);
			Assert.Equal((coins, AppConstants.Currency.InitialShuffles), (Wallet.Coins, Wallet.Shuffles));
			Player.Stop(activity);
		}

		[Fact]
		public void TheEmailDialogOpenedAgainAfterAMalformedAddressTakesAGoodOne()
		{
			using var newsletter = new NewsletterServer();
			var activity = Start();
			int coins = Wallet.Coins;
			var shop = OpenShop(0);

			// An address without an @ fails validation and shows a message instead of giving a
			// reward.
			SubscribeWith(shop, "player.example.com");
			App.RunUntil(() => shop.ActiveChild is MessageDialog);
			var message = (MessageDialog)shop.ActiveChild;
			Assert.Equal(MahjongGame.Current.GetResourceString("MessageDialog/EmailNotValidated"), message.Message);
			Player.Settled(message);
			Player.Tap(message, MessageDialog.ButtonIndexes.OK_BUTTON);
			// The message must be fully closed before the e-mail dialog is opened again.
			App.RunUntil(() => shop.ActiveChild == null);

			SubscribeWith(shop, "player@example.com");
			Collect(shop, coins + Rewards.NewsletterRewardCoins);
			// Only the valid address was sent to the server.
			Assert.Equal(("Mahjong", "player@example.com", "ANDROID"), newsletter.SignUps.Single());
			Player.Stop(activity);
		}
	}
}
