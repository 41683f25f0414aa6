/*
 * Checks the cross-promotion popup and the "more games" carousel against promotions the service
 * reads from a temporary folder. Serve writes one JSON file per promotion, with an image that is
 * either a copied PNG or plain text. The app then shows the popup from the menu or pages through
 * the carousel. Store launches are detected from the activities the emulated device started, and
 * clicks from analytics and the service's click count. Dispose resets the static service and popup
 * switches that the tests change.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Content;
using Android.Emulation;
using Mahjong.Screens;
using Salad;
using Wombat;
using Wombat.Service;
using WombatUIHelpers;
using Xunit;

namespace Mahjong.Tests
{
	public class CrossPromoTests : IDisposable
	{
		/// <summary>
		/// Runs after every test, so a failed assertion still leaves no folder setting or popup
		/// switch behind for the next test.
		/// </summary>
		public void Dispose()
		{
			Player.StopRunning();
			WombatService.PromotionsFolder = null;
			WombatLib.LoadPopupAds = true;
		}

		/// <summary>The service's promotions, ids 1, 2, ...; one without a good image has a file that is no PNG.</summary>
		static void Serve(params (string marketId, string title, bool goodImage)[] promotions)
		{
			// A new uniquely named folder for each call, so promotions from earlier tests are
			// never read.
			var folder = Path.Combine(Path.GetTempPath(), "promotions-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			for (int i = 0; i < promotions.Length; i++)
			{
				var (marketId, title, goodImage) = promotions[i];
				// Promotion ids start at 1 and follow the argument order, and each JSON names its
				// own p{id}.png.
				File.WriteAllText(Path.Combine(folder, $"p{i + 1}.json"),
					$"{{\"id\": {i + 1}, \"marketId\": \"{marketId}\", \"title\": {{\"text\": \"{title}\"}}, \"subtitle\": {{\"text\": \"Get it\"}}, \"image\": \"p{i + 1}.png\"}}");
				if (goodImage)
					File.Copy(Path.Combine(AppContext.BaseDirectory, "promotions", "solitaire.png"), Path.Combine(folder, $"p{i + 1}.png"));
				else
					File.WriteAllText(Path.Combine(folder, $"p{i + 1}.png"), "not a picture");
			}
			WombatService.PromotionsFolder = folder;
		}

		/// <summary>
		/// A store launch is a view intent whose data is the store's details address for that
		/// market id.
		/// </summary>
		static bool StoreOpened(string marketId) =>
			Device.StartedActivities.Any(i => i.Action == Intent.ActionView && i.Data.ToString() == "market://details?id=" + marketId);

		/// <summary>
		/// Waits on the wall clock, so the app's own timers get the full time.
		/// </summary>
		static void RunFor(double seconds)
		{
			var end = DateTime.UtcNow.AddSeconds(seconds);
			App.RunUntil(() => DateTime.UtcNow > end);
		}

		[Fact]
		public void ThePopupShowsOnceAndYesOpensTheStore()
		{
			App.FreshDevice();
			Serve(("com.lorvivio.solitaire", "Try Solitaire", true));
			var activity = Player.Start();
			App.RunUntil(() => Player.Menu.ActiveChild is AdPopupDialogUI);
			var popup = (AdPopupDialogUI)Player.Menu.ActiveChild;
			Assert.Equal("Try Solitaire", popup.TextTitle);
			Player.Settled(popup);

			var events = new List<string>();
			SaladAnalytics.Instance.Backend = (category, text) => events.Add(category + ": " + text);
			// Button 1 is the popup's yes.
			Player.Tap(popup, 1);
			Assert.False(popup.Visible);
			Assert.Contains("Popups: click com.lorvivio.solitaire 1", events);
			// The click is counted under this app's package name for the promotion id "1".
			Assert.Equal(1, WombatService.ClickCount(activity.PackageName, "1"));
			Assert.True(StoreOpened("com.lorvivio.solitaire"));

			// The menu goes on checking each second; the promotion shown does not come again.
			RunFor(1.5);
			Assert.Null(Player.Menu.ActiveChild);
			Player.Stop(activity);
		}

		[Fact]
		public void APromotionWhoseImageCannotBeReadIsInvalidatedAndTheNextOneShows()
		{
			App.FreshDevice();
			Serve(("com.lorvivio.broken", "Broken", false), ("com.lorvivio.solitaire", "Try Solitaire", true));
			var activity = Player.Start();
			App.RunUntil(() => Player.Menu.ActiveChild is AdPopupDialogUI);
			// The broken first promotion is dropped and the good second one is shown in its place.
			Assert.Equal("Try Solitaire", ((AdPopupDialogUI)Player.Menu.ActiveChild).TextTitle);
			// Even forced, only the readable one is offered now.
			Assert.Equal(2, WombatPopupLib.CheckIfPopupShouldBeShown(true).id);
			Player.Stop(activity);
		}

		[Fact]
		public void APromotionWhoseImageCannotBeReadIsNotShownAfterAGoodOne()
		{
			App.FreshDevice();
			Serve(("com.lorvivio.solitaire", "Try Solitaire", true), ("com.lorvivio.broken", "Broken", false));
			var activity = Player.Start();
			App.RunUntil(() => Player.Menu.ActiveChild is AdPopupDialogUI);
			var popup = (AdPopupDialogUI)Player.Menu.ActiveChild;
			Player.Settled(popup);
			// Button 0 declines, and afterwards the broken promotion is never offered.
			Player.Tap(popup, 0);
			RunFor(1.5);
			Assert.Null(Player.Menu.ActiveChild);
			Player.Stop(activity);
		}

		[Fact]
		public void TheCarouselPagesThroughThePromotionsAndOpensOne()
		{
			App.FreshDevice();
			Serve(("com.lorvivio.solitaire", "Solitaire", true), ("com.lorvivio.broken", "Broken", false), ("com.lorvivio.sudoku", "Sudoku", true));
			// Turning popups off keeps the popup from taking the menu before the carousel opens.
			WombatLib.LoadPopupAds = false;
			var activity = Player.Start();

			Player.Tap(Player.Menu, MainMenu.ButtonIndexes.MORE_GAMES_BUTTON);
			var carousel = Assert.IsType<AdCrossPromoDialogUI>(Player.Menu.ActiveChild);
			// Only the two promotions with readable images are paged through.
			App.RunUntil(() => carousel.GetSelectionState().numItems == 2);
			Player.OnGame(() => { });
			Player.Settled(carousel);
			// The four buttons used below are 0 left, 1 right, 2 close and 3 open.
			Assert.Equal(4, carousel.DrawMode.Buttons.Length);

			// Right pages on and wraps round; left goes back.
			Player.Tap(carousel, 1);
			// With two items, stepping right from 1 wraps to 0, and left from 0 wraps to 1.
			Assert.Equal(1, carousel.GetSelectionState().currentSelectedIndex);
			Player.Tap(carousel, 1);
			Assert.Equal(0, carousel.GetSelectionState().currentSelectedIndex);
			Player.Tap(carousel, 0);
			Assert.Equal(1, carousel.GetSelectionState().currentSelectedIndex);

			Player.Tap(carousel, 3);
			// Index 1 is the second readable promotion, so opening it launches that store page
			// only.
			Assert.True(StoreOpened("com.lorvivio.sudoku"));
			Assert.False(StoreOpened("com.lorvivio.solitaire"));
			Player.Tap(carousel, 2);
			Assert.False(carousel.Visible);
			Player.Stop(activity);
		}
	}
}
