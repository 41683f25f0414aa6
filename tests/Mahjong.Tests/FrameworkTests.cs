/*
 * Checks two parts of the UI framework: which button takes a touch in a tab component, and how
 * text is wrapped to a width. TabsProbe is a small tab component that records the buttons and tab
 * changes it receives. The test fades it in over the main menu and taps it by hand at chosen
 * points. The wrapping checks load a bitmap font from the test assets and call
 * SaladSpriteBatch.BreakLines with several widths.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Mahjong.UIComponents;
using Microsoft.Xna.Framework;
using Salad;
using Xunit;

namespace Mahjong.Tests
{
	/// <summary>Two tabs, and two buttons where the second lies partly on the first.</summary>
	class TabsProbe : TabsSaladGameComponent
	{
		/// <summary>
		/// Indexes of the non-tab buttons, in the order they were selected.
		/// </summary>
		public readonly List<int> Selected = new List<int>();
		public int TabChanges;
		public bool SecondHidden;

		public TabsProbe(SaladGame game) : base(game) { }

		public override void Initialize()
		{
			base.Initialize();
			GameButton Button(float x, float y) => new GameButton(new Vector2(x, y), "updated/buttonGreen", null, null);
			// The draw mode is 1600 by 960. Buttons 0 and 1 are the tabs, and button 3 at x 900 is
			// the one that lies partly on button 2 at x 800.
			InitializeDrawMode(new DrawMode(1600, 960), Button(400, 100), Button(700, 100), Button(800, 500), Button(900, 500));
		}

		protected override int[] TabButtons => new[] { 0, 1 };
		/// <summary>
		/// Hiding makes button 3 invisible and unclickable, so taps no longer stop at it.
		/// </summary>
		protected override GameButtonState GetRemainingButtonState(int button) => button == 3 && SecondHidden ? GameButtonState.NonClickableInvisible : GameButtonState.ClickableNormal;
		protected override void RemainingButtonSelected(int button) => Selected.Add(button);
		protected override void OnTabChange() => TabChanges++;

		public override void Draw(GameTime gameTime)
		{
			DrawTabButtons();
			DrawAllButtons();
		}
	}

	/// <summary>
	/// Stops the game after every test, so a failed test still leaves nothing running for the next
	/// one.
	/// </summary>
	public class FrameworkTests : IDisposable
	{
		public void Dispose() => Player.StopRunning();

		[Fact]
		public void ATapSelectsTheClickableButtonOnTopWhereItWentDownAndTabsSwitch()
		{
			App.FreshDevice();
			var activity = Player.Start();
			TabsProbe probe = null;
			Player.OnGame(() =>
			{
				probe = new TabsProbe(MahjongGame.Current);
				probe.Initialize();
				MahjongGame.Current.SetupDrawMode(probe);
				probe.ChildFadeIn(Player.Menu);
			});
			Assert.Same(probe, Player.Menu.ActiveChild);
			// The probe is no registered child: the test moves its fade on and updates it.
			while (probe.IsTransitioning)
				Player.OnGame(() => probe.StepTransition(1));
			// A tap pressed at one point and released at another, or at the same point when
			// releaseAt is null.
			void Tap(Vector2 point, Vector2? releaseAt = null) => Player.Tap(probe, point, releaseAt, byHand: true);

			// Five taps: on the overlap, on button 2 alone, pressed on button 2 and released on
			// button 3, on empty space, and on the overlap with button 3 hidden. They give three
			// selections in all, with button 3 on top taking the first.
			Tap(new Vector2(880, 500));
			Tap(new Vector2(760, 500));
			Tap(new Vector2(760, 500), releaseAt: new Vector2(950, 500));
			Tap(new Vector2(800, 800));
			probe.SecondHidden = true;
			Tap(new Vector2(880, 500));
			Assert.Equal(new[] { 3, 2, 2 }, probe.Selected);

			// Changing tabs goes to OnTabChange, not to RemainingButtonSelected.
			Tap(probe.DrawMode.Buttons[1].Center);
			Assert.Equal(1, probe.SelectedTab);
			// The selected tab takes no tap; the other one switches back.
			Tap(probe.DrawMode.Buttons[1].Center);
			Assert.Equal(1, probe.TabChanges);
			Tap(probe.DrawMode.Buttons[0].Center);
			Assert.Equal(0, probe.SelectedTab);
			Assert.Equal(2, probe.TabChanges);

			Player.OnGame(() => probe.ChildPopOut());
			Assert.Null(Player.Menu.ActiveChild);
			Player.Stop(activity);
		}

		[Fact]
		public void WrappedTextBreaksBetweenWordsToFitAndAtLineBreaks()
		{
			var file = Path.Combine(AppContext.BaseDirectory, "Assets", "fonts", "franklin_gothic_demi_cond_regular49.fnt");
			// Loaded with no texture, which is enough for the measuring that BreakLines needs.
			var font = new BMFont(File.OpenText(file), null);
			var fonts = new[] { font };
			// Small letters advance 26, a space 14: "ab cd" is 118 wide.
			Assert.Equal(new[] { "ab cd", "ef" }, SaladSpriteBatch.BreakLines("ab cd ef", 118, true, fonts));
			// At 117 neither "ab cd" nor "cd ef" fits, because each is 118 wide, so every word
			// gets its own line.
			Assert.Equal(new[] { "ab", "cd", "ef" }, SaladSpriteBatch.BreakLines("ab cd ef", 117, true, fonts));
			Assert.Equal(new[] { "abcdefgh", "ab" }, SaladSpriteBatch.BreakLines("abcdefgh ab", 100, true, fonts));
			// A newline always ends a line, even with room to spare.
			Assert.Equal(new[] { "ab", "cd ef" }, SaladSpriteBatch.BreakLines("ab\ncd ef", 1000, true, fonts));
			// With wrapping turned off the text stays one line whatever the width.
			Assert.Equal(new[] { "ab cd ef" }, SaladSpriteBatch.BreakLines("ab cd ef", 50, false, fonts));
		}
	}
}
