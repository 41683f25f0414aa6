/*
 * Drives the running Mahjong game through whole play scenarios and checks the board rules and
 * settings logic directly. The scenarios go from the main menu or a kept game to winning, game
 * over, the tutorial and the daily puzzle. Game state is read and changed only inside
 * Player.OnGame, and the tests wait for animations to finish before they assert. The helpers share
 * the live "gameModel" screen and the global AppSettings, so each scenario starts from
 * App.FreshDevice or writes the state it needs first. The later facts run BoardRules, AppSettings,
 * level layouts and tile animations directly, with no screen involved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mahjong.Common.Screens;
using Mahjong.GameModel;
using Mahjong.Screens;
using Microsoft.Xna.Framework;
using Salad;
using Xunit;

namespace Mahjong.Tests
{
	/// <summary>
	/// Scenario and rule tests for the board; every scenario stops its activity at the end so the
	/// next one starts from a fresh device.
	/// </summary>
	public class BoardTests
	{
		/// <summary>
		/// Looked up again on every use, so it always returns the screen the game holds at that
		/// moment, even after a restart of the activity.
		/// </summary>
		internal static GameModelUI Board => (GameModelUI)MahjongGame.Current["gameModel"];
		static AppSettings Settings => AppSettingsManager.AppSettings;

		/// <summary>
		/// Runs the read on the game thread and hands back the value its closure captured. The
		/// result is only meaningful because the assignment has run by the time Player.OnGame
		/// returns; until then value keeps its default.
		/// </summary>
		internal static T OnGame<T>(Func<T> read)
		{
			T value = default;
			Player.OnGame(() => value = read());
			return value;
		}

		/// <summary>The board is shown and its tiles have stopped moving.</summary>
		static void BoardIdle() => App.RunUntil(() => OnGame(() => MahjongGame.Current.CurrentScreen == "gameModel" && !Board.IsTransitioning
			&& Board.BoardState == BoardState.Idle && Board.tiles.Values.All(t => t.MoveAnimation == null)));

		/// <summary>
		/// Picks go through the board as a touch would, so the first pick selects and the second
		/// one tries to match.
		/// </summary>
		internal static void Pick(Point3d p) => Player.OnGame(() => Board.Pick(p));

		/// <summary>
		/// Deals a level in the Modern theme with the last flag false. ResumeWith passes true after
		/// it has written CurrentGameData. The method waits until the board is idle, so callers can
		/// read a settled board.
		/// </summary>
		static void NewGame(LevelDifficulty difficulty, int levelId)
		{
			Player.OnGame(() => { Board.NewGame(difficulty, levelId, ThemeManager.Theme.Modern, false); MahjongGame.Current.StartTransition("gameModel"); });
			BoardIdle();
		}

		/// <summary>
		/// Reads the pair on the game thread before picking it, and so assumes the board still has
		/// a free matching pair.
		/// </summary>
		static void TakeFreePair()
		{
			var pair = OnGame(() => BoardRules.FindFreePair(Board.board));
			Pick(pair.First);
			Pick(pair.Second);
		}

		/// <summary>A fresh install past its tutorial, on the main menu.</summary>
		internal static Android.App.Activity StartPastTutorial()
		{
			// Wipes stored settings, so every scenario starts with default coins, shuffles and
			// badges.
			App.FreshDevice();
			var activity = Player.Start();
			// The fresh install would otherwise start the tutorial on its first game.
			Player.OnGame(() => Settings.PlayTutorial = false);
			return activity;
		}

		/// <summary>Resumes a kept game whose board holds these tiles, as Continue does.</summary>
		internal static void ResumeWith(params (Point3d, Tile)[] tiles) => ResumeWith(LevelDifficulty.Easy, tiles);

		/// <summary>
		/// Writes a whole kept game into CurrentGameData and then deals level 3 with the resume
		/// flag, as Continue would. It waits for afterAnimations rather than calling BoardIdle,
		/// because a board with no free pair goes straight to EndGameOver and never becomes idle.
		/// Two tuples with the same point make ToDictionary throw.
		/// </summary>
		internal static void ResumeWith(LevelDifficulty difficulty, params (Point3d, Tile)[] tiles)
		{
			Player.OnGame(() =>
			{
				var data = Settings.CurrentGameData;
				data["Tiles"] = tiles.ToDictionary(t => t.Item1, t => t.Item2);
				data["History"] = new Stack<Move>();
				// The chained assignment stores the int 0 under all three keys, while Time gets
				// the double 0.0.
				data["Score"] = data["Moves"] = data["Hints"] = 0;
				data["Time"] = 0.0;
				Board.NewGame(difficulty, 3, ThemeManager.Theme.Modern, true);
				MahjongGame.Current.StartTransition("gameModel");
			});
			App.RunUntil(() => OnGame(() => MahjongGame.Current.CurrentScreen == "gameModel" && Board.afterAnimations == null && Board.tiles.Values.All(t => t.MoveAnimation == null)));
		}

		/// <summary>
		/// Shared tile used for matching pairs; it matches any other Bamboos tile of kind 0.
		/// </summary>
		static readonly Tile Bamboo1 = new Tile(TileType.Bamboos, 0);

		[Fact]
		public void ALevelPickedInTheMenuIsPlayedAndTwoFreeMatchingTilesAreTakenAway()
		{
			var activity = StartPastTutorial();
			Player.Tap(Player.Menu, MainMenu.ButtonIndexes.PLAY_BUTTON);
			var levels = (LevelSelectDialog)Player.Menu.ActiveChild;
			Player.Settled(levels);
			Player.Tap(levels, 1 + (int)LevelDifficulty.Easy);
			Player.Tap(levels, 10);
			Player.Tap(levels.ActiveChild, ConfirmDialog.ButtonIndexes.OK_BUTTON);
			var themes = (ThemeDialog)Player.Menu.ActiveChild;
			Player.Settled(themes);
			Player.Tap(themes, (int)ThemeManager.Theme.Modern);
			BoardIdle();
			// Level button 10 dealt the layout of Easy level 0, and the board holds one tile for
			// each layout point.
			Assert.Equal(Levels.GetLayout(LevelDifficulty.Easy, 0).Count, OnGame(() => Board.board.Count));
			Assert.Equal(ThemeManager.Theme.Modern, Settings.CurrentLevelStartingState.CurrentLevelTheme);
			Assert.Equal(1, StatsManager.GetStat(LevelDifficulty.Easy, 0).GamesStart);

			// Picked by touch: the topmost tile under the point.
			var pair = OnGame(() => BoardRules.FindFreePair(Board.board));
			foreach (var p in new[] { pair.First, pair.Second })
				Player.Tap(Board, OnGame(() => Board.tiles[p].Position));
			Assert.False(OnGame(() => Board.board.ContainsKey(pair.First) || Board.board.ContainsKey(pair.Second)));
			// Taking one pair is worth 10 points and counts as one move.
			Assert.Equal((10, 1), OnGame(() => (Board.Score, Board.Moves)));

			// Two free tiles that do not match both shake and stay.
			var (a, b) = OnGame(() =>
			{
				var free = Board.board.Keys.Where(p => BoardRules.IsFree(Board.board, p)).ToList();
				// Pairs every free tile with every free tile and keeps the first whose faces don't
				// match. This throws if all the free tiles match each other.
				return free.SelectMany(x => free.Select(y => (x, y))).First(t => !Board.board[t.x].Matches(Board.board[t.y]));
			});
			Pick(a);
			Pick(b);
			// A failed match also clears the selection, so the next pick starts a new pair.
			Assert.True(OnGame(() => Board.tiles[a].IsShaking && Board.tiles[b].IsShaking && Board.selected == null));
			Player.Stop(activity);
		}

		[Fact]
		public void UndoHintReshuffleAndPauseActOnTheBoard()
		{
			var activity = StartPastTutorial();
			NewGame(LevelDifficulty.Medium, 1);
			// Copied on the game thread so the later comparison is against the board before any
			// move.
			var before = OnGame(() => Board.board.ToDictionary(p => p.Key, p => p.Value));
			TakeFreePair();
			Player.OnGame(Board.Undo);
			// Undo rolls back score, moves and the history stack together.
			Assert.Equal((0, 0, 0), OnGame(() => (Board.Score, Board.Moves, Board.history.Count)));
			Assert.Equal(before.OrderBy(p => p.Key.ToString()), OnGame(() => Board.board.OrderBy(p => p.Key.ToString()).ToList()));

			Player.OnGame(Board.Hint);
			var hint = OnGame(() => Board.hint);
			// The hint is checked against the copy taken before the move, which undo has just
			// restored.
			Assert.True(BoardRules.IsFree(before, hint.First) && BoardRules.IsFree(before, hint.Second) && before[hint.First].Matches(before[hint.Second]));
			Assert.Equal(AppConstants.Game.NumHints - 1, OnGame(() => Board.HintsLeft));

			// The reshuffle question's yes deals the same faces anew on the same places, for one shuffle.
			BoardIdle();
			Player.Tap(Board, GameModelUI.ButtonIndexes.RESHUFFLE_BUTTON);
			Assert.Same(Board.askReshuffle, OnGame(() => Board.ActiveChild));
			Player.Tap(Board.askReshuffle, ConfirmDialog.ButtonIndexes.OK_BUTTON);
			Assert.Equal(AppConstants.Currency.InitialShuffles - 1, Settings.PlayerInfo.Shuffles);
			// After the reshuffle the board keeps the same set of points and the same multiset of
			// faces, and still has a free pair.
			var after = OnGame(() => Board.board.ToDictionary(p => p.Key, p => p.Value));
			Assert.Equal(before.Keys.OrderBy(p => p.ToString()), after.Keys.OrderBy(p => p.ToString()));
			Assert.Equal(before.Values.Select(t => (t.Type, t.Kind)).OrderBy(t => t), after.Values.Select(t => (t.Type, t.Kind)).OrderBy(t => t));
			Assert.NotNull(BoardRules.FindFreePair(after));

			// With no shuffle left the button offers a video for more (the ads loaded at start).
			BoardIdle();
			// With zero shuffles the same button opens the video offer instead of the question.
			Player.OnGame(() => Settings.PlayerInfo.Shuffles = 0);
			Player.Tap(Board, GameModelUI.ButtonIndexes.RESHUFFLE_BUTTON);
			Assert.Same(Board.videoOnReshuffle, OnGame(() => Board.ActiveChild));
			Player.Tap(Board.videoOnReshuffle, Board.videoOnReshuffle.NO_BUTTON);

			Player.Tap(Board, GameModelUI.ButtonIndexes.PAUSE_BUTTON);
			Assert.Same(Board.pauseDialog, OnGame(() => Board.ActiveChild));
			Player.Stop(activity);
		}

		[Fact]
		public void ClearingTheBoardWinsTheLevelWithItsThemeAndPaysTheReward()
		{
			var activity = StartPastTutorial();
			int coins = Settings.PlayerInfo.Coins;
			// Two Bamboos tiles four apart on one row are both free and match, so one pick pair
			// clears the board. ResumeWith deals level 3, which is why the badge and stats below
			// are for level 3.
			ResumeWith((new Point3d(0, 0, 0), Bamboo1), (new Point3d(4, 0, 0), new Tile(TileType.Bamboos, 0)));
			Pick(new Point3d(0, 0, 0));
			Pick(new Point3d(4, 0, 0));
			App.RunUntil(() => OnGame(() => Board.ActiveChild == Board.gameWinDialog));
			// One pair gives 10 points, which becomes both the shown score and the first best
			// score.
			Assert.Equal(10, Board.gameWinDialog.Score);
			Assert.True(Board.IsFirstTimeUserWonThisBadge);
			Assert.True(Settings.IsLevelBadgeUnlocked(ThemeManager.Theme.Modern, LevelDifficulty.Easy, 3));
			Assert.Equal(1, Settings.GetNumUnlockedBadges());
			var stat = StatsManager.GetStat(LevelDifficulty.Easy, 3);
			Assert.Equal((1, 10), (stat.GamesWin, stat.BestScore));
			Assert.NotNull(stat.BestTime);
			Assert.Equal(coins + AppConstants.Currency.Rewards.LevelCompleteRewardCoins, Settings.PlayerInfo.Coins);
			// A won game leaves no kept game to continue.
			Assert.Empty(Settings.CurrentGameData);

			// Replay deals the same level again; the main menu button leaves.
			Player.Tap(Board.gameWinDialog, GameWinDialog.ButtonIndexes.RESTART_BUTTON);
			BoardIdle();
			Assert.Equal(Levels.GetLayout(LevelDifficulty.Easy, 3).Count, OnGame(() => Board.board.Count));
			Player.Stop(activity);
		}

		[Fact]
		public void TheWinThatReachesAPacksBadgesSaysWhichPackItOpened()
		{
			var activity = StartPastTutorial();
			// With these five wins and the win below on level 3, six Easy levels are won in
			// Modern. The badge test further down shows that six badges open the Animals pack.
			foreach (var level in new[] { 0, 1, 2, 4, 5 })
				Player.OnGame(() => Settings.MarkUserWonLevelWithTheme(LevelDifficulty.Easy, level, ThemeManager.Theme.Modern, t => { }));
			ResumeWith((new Point3d(0, 0, 0), Bamboo1), (new Point3d(4, 0, 0), new Tile(TileType.Bamboos, 0)));
			Pick(new Point3d(0, 0, 0));
			Pick(new Point3d(4, 0, 0));
			App.RunUntil(() => OnGame(() => Board.ActiveChild == Board.gameWinDialog && Board.gameWinDialog.ActiveChild == Board.gameWinDialog.messageDialog));
			Assert.Equal("Your badges have opened the Animals pack!", Board.gameWinDialog.messageDialog.Message);
			Assert.True(Settings.IsLevelPackUnlockedWithBadges(LevelDifficulty.Animals));
			Player.Stop(activity);
		}

		[Fact]
		public void WinningTheDailyPuzzleOpensItsOwnDialogWhoseReplayPlaysItAgain()
		{
			var activity = StartPastTutorial();
			// The same two-tile board, but dealt as the winter daily pack's level 3.
			ResumeWith(LevelDifficulty.DailyWinter, (new Point3d(0, 0, 0), Bamboo1), (new Point3d(4, 0, 0), new Tile(TileType.Bamboos, 0)));
			Player.OnGame(() => Settings.DailyPuzzleInProgress = true);
			Pick(new Point3d(0, 0, 0));
			Pick(new Point3d(4, 0, 0));
			App.RunUntil(() => OnGame(() => Board.ActiveChild == Board.dailyWinDialog));
			// The win ends the daily puzzle, and the replay sets it in progress again.
			Assert.False(Settings.DailyPuzzleInProgress);
			Player.Tap(Board.dailyWinDialog, Board.dailyWinDialog.RESTART_BUTTON);
			BoardIdle();
			Assert.True(Settings.DailyPuzzleInProgress && Board.IsDailyPuzzle);
			Assert.Equal(Levels.GetLayout(LevelDifficulty.DailyWinter, 3).Count, OnGame(() => Board.board.Count));
			Player.Stop(activity);
		}

		[Fact]
		public void NoFreePairLeftOffersAReshuffleAndThenTheGameOverDialog()
		{
			var activity = StartPastTutorial();
			// Bamboos and Coins tiles never match, so the resumed board has no free pair and ends
			// at once.
			ResumeWith((new Point3d(0, 0, 0), Bamboo1), (new Point3d(4, 0, 0), new Tile(TileType.Coins, 0)));
			Assert.Equal(BoardState.EndGameOver, Board.BoardState);
			Assert.Same(Board.askReshuffleOnGameOver, OnGame(() => Board.ActiveChild));
			Player.Tap(Board.askReshuffleOnGameOver, ConfirmDialog.ButtonIndexes.NO_BUTTON);
			Assert.Same(Board.gameOverDialog, OnGame(() => Board.ActiveChild));

			// With no shuffle and no video, yes to buying opens the shop's shuffles; bought, the reshuffle is asked.
			Player.OnGame(() => { Board.gameOverDialog.ChildPopOut(); Settings.PlayerInfo.Shuffles = 0; Settings.MarkVideoWasWatched(AppConstants.Video.VideoAdPlacements.GameOverReshuffle); });
			ResumeWith((new Point3d(0, 0, 0), Bamboo1), (new Point3d(4, 0, 0), new Tile(TileType.Coins, 0)));
			Player.Tap(Board.askBuyShufflesOnGameOver, ConfirmDialog.ButtonIndexes.OK_BUTTON);
			Player.Settled(Board.purchaseScreen);
			Assert.Equal(PurchaseScreen.ButtonIndexes.ShuffleTab, Board.purchaseScreen.SelectedTab);
			Player.Tap(Board.purchaseScreen, PurchaseScreen.ButtonIndexes.PurchaseBucketOfShuffle);
			Player.Tap(Board.purchaseScreen, PurchaseScreen.ButtonIndexes.Close);
			// Closing the shop after a purchase goes back to the reshuffle question, because
			// shuffles are now available.
			Assert.Same(Board.askReshuffleOnGameOver, OnGame(() => Board.ActiveChild));
			Player.Stop(activity);
		}

		[Fact]
		public void TheFirstGameIsTheTutorialWithItsForcedPairs()
		{
			App.FreshDevice();
			// No StartPastTutorial here, so PlayTutorial is still set and the Easy level 0 deal is
			// replaced by the tutorial layout.
			var activity = Player.Start();
			NewGame(LevelDifficulty.Easy, 0);
			Assert.Equal(Levels.GetLayout(Levels.Tutorial).Count, OnGame(() => Board.board.Count));

			// Leaving asks first; no goes on.
			Player.Back();
			Assert.Same(Board.tutorialQuit, OnGame(() => Board.ActiveChild));
			Player.Tap(Board.tutorialQuit, ConfirmDialog.ButtonIndexes.NO_BUTTON);

			// (0,0,0) is free, but step 1 takes only its own pair; undo and hint stay locked.
			Pick(new Point3d(0, 0, 0));
			Assert.Null(OnGame(() => Board.selected));
			Player.OnGame(Board.Hint);
			Assert.Null(OnGame(() => Board.hint));
			for (int step = 1; step <= 7; step++)
			{
				BoardIdle();
				// While the tutorial names a forced pair, that pair is taken. Once Selection1 is
				// null, any free pair is taken instead, until seven pairs are gone.
				var pair = OnGame(() => Board.tutorial.Selection1 != null ? new Pair<Point3d, Point3d>(Board.tutorial.Selection1, Board.tutorial.Selection2) : BoardRules.FindFreePair(Board.board));
				Assert.True(OnGame(() => Board.board[pair.First].Matches(Board.board[pair.Second])));
				Pick(pair.First);
				Pick(pair.Second);
			}
			App.RunUntil(() => OnGame(() => Board.ActiveChild) == Board.tutorialFinished);
			Player.Tap(Board.tutorialFinished, ConfirmDialog.ButtonIndexes.OK_BUTTON);
			// Accepting the finish turns the tutorial off and deals the Easy level 0 it stood in
			// for.
			Assert.False(Settings.PlayTutorial);
			Assert.Null(OnGame(() => Board.tutorial));
			Assert.Equal(Levels.GetLayout(LevelDifficulty.Easy, 0).Count, OnGame(() => Board.board.Count));
			Player.Stop(activity);
		}

		[Fact]
		public void QuittingTheTutorialKeepsNoGameToContinue()
		{
			App.FreshDevice();
			var activity = Player.Start();
			NewGame(LevelDifficulty.Easy, 0);
			Player.Back();
			Player.Tap(Board.tutorialQuit, ConfirmDialog.ButtonIndexes.OK_BUTTON);
			// Quitting leaves the board; the restart below shows that nothing was kept for
			// Continue.
			App.RunUntil(() => OnGame(() => !Board.Visible));
			Player.Stop(activity);
			activity = Player.Start();
			Assert.Empty(Settings.CurrentGameData);
			Assert.False(Settings.PlayTutorial);
			Player.Stop(activity);
		}

		[Fact]
		public void TheDailyPuzzleOfTodayIsPlayedFromItsDialog()
		{
			var activity = StartPastTutorial();
			// Fresh settings already have a daily puzzle waiting, taken from one of the season
			// packs rather than the "other" pack.
			Assert.True(Settings.NewDailyPuzzle);
			var today = Settings.CurrentDailyPuzzleLevel;
			Assert.NotEqual(LevelDifficulty.DailyOther, today);
			Player.Tap(Player.Menu, MainMenu.ButtonIndexes.DAILY_BUTTON);
			var daily = (DailyInfoDialog)Player.Menu.ActiveChild;
			Player.Settled(daily);
			Player.Tap(daily, DailyInfoDialog.ButtonIndexes.PLAY_BUTTON);
			Player.Tap(daily.ActiveChild, ConfirmDialog.ButtonIndexes.OK_BUTTON);
			Assert.False(daily.Visible);
			var themes = (ThemeDialog)Player.Menu.ActiveChild;
			Player.Settled(themes);
			Player.Tap(themes, (int)ThemeManager.Theme.Traditional);
			BoardIdle();
			Assert.True(Board.IsDailyPuzzle);
			// A daily puzzle is always level 0 of the pack for the day, and playing it counts once
			// in DailyPuzzlesPlayed.
			Assert.Equal((today, 0), (Settings.CurrentLevelStartingState.CurrentLevelDificulty, Settings.CurrentLevelStartingState.CurrentLevelId));
			Assert.True(Settings.DailyPuzzleInProgress);
			Assert.Equal(1, Settings.DailyPuzzlesPlayed);

			// Pausing stops the puzzle being in progress, resuming starts it again.
			Player.Tap(Board, GameModelUI.ButtonIndexes.PAUSE_BUTTON);
			Assert.False(Settings.DailyPuzzleInProgress);
			Player.Tap(Board.pauseDialog, Board.pauseDialog.RESUME_BUTTON);
			Assert.True(Settings.DailyPuzzleInProgress);
			Player.Stop(activity);
		}

		[Fact]
		public void AGameInProgressIsThereAgainAfterARestart()
		{
			var activity = StartPastTutorial();
			NewGame(LevelDifficulty.Hard, 2);
			TakeFreePair();
			TakeFreePair();
			// Only the face of each tile is kept, because the restored tiles are new objects.
			var board = OnGame(() => Board.board.ToDictionary(p => p.Key, p => (p.Value.Type, p.Value.Kind)));
			var last = OnGame(() => Board.history.Peek());
			Player.Stop(activity);

			activity = Player.Start();
			Player.Tap(Player.Menu, MainMenu.ButtonIndexes.CONTINUE_BUTTON);
			BoardIdle();
			Assert.Equal(board.OrderBy(p => p.Key.ToString()), OnGame(() => Board.board.OrderBy(p => p.Key.ToString()).Select(p => KeyValuePair.Create(p.Key, (p.Value.Type, p.Value.Kind))).ToList()));
			// Two pairs give 20 points and 2 moves, and the difficulty survives the restart along
			// with the board.
			Assert.Equal((20, 2, LevelDifficulty.Hard), (Board.Score, Board.Moves, Settings.CurrentLevelStartingState.CurrentLevelDificulty));
			Player.OnGame(Board.Undo);
			// The history came back too: undo puts back both points of the last move and takes 10
			// points off.
			Assert.True(OnGame(() => Board.board.ContainsKey(last.Point1) && Board.board.ContainsKey(last.Point2) && Board.Score == 10));
			Player.Stop(activity);
		}

		[Fact]
		public void AFreeTileHasNothingOnItAndAnOpenSide()
		{
			// (3,2,1) lies one layer up and overlaps (4,1,0), so (4,1,0) is half covered. (2,0,0)
			// has (0,0,0) on one side and (4,1,0) on the other.
			var board = new[] { new Point3d(0, 0, 0), new Point3d(2, 0, 0), new Point3d(4, 1, 0), new Point3d(3, 2, 1) }.ToDictionary(p => p, p => Bamboo1);
			Assert.True(BoardRules.IsFree(board, new Point3d(0, 0, 0)));
			Assert.False(BoardRules.IsFree(board, new Point3d(2, 0, 0)));      // both sides taken
			Assert.False(BoardRules.IsFree(board, new Point3d(4, 1, 0)));      // half covered from above
			Assert.True(BoardRules.IsFree(board, new Point3d(3, 2, 1)));
			// Seasons match any season and flowers any flower, while winds need the same kind.
			Assert.True(new Tile(TileType.Seasons, 0).Matches(new Tile(TileType.Seasons, 3)));
			Assert.True(new Tile(TileType.Flowers, 1).Matches(new Tile(TileType.Flowers, 2)));
			Assert.False(new Tile(TileType.Wind, 1).Matches(new Tile(TileType.Wind, 2)));
			Assert.False(new Tile(TileType.Seasons, 0).Matches(new Tile(TileType.Flowers, 0)));

			// Game over: the only matching pair has one tile under another.
			board = new Dictionary<Point3d, Tile> { [new Point3d(0, 0, 0)] = Bamboo1, [new Point3d(0, 0, 1)] = new Tile(TileType.Coins, 0), [new Point3d(6, 0, 0)] = Bamboo1, [new Point3d(10, 0, 0)] = new Tile(TileType.Characters, 0) };
			// Bamboos at x 0 and 6 are the only match, and the one at x 0 has a Coins tile on it,
			// so there is no free pair until that tile is taken.
			Assert.Null(BoardRules.FindFreePair(board));
			board.Remove(new Point3d(0, 0, 1));
			Assert.NotNull(BoardRules.FindFreePair(board));
		}

		[Fact]
		public void EveryLevelTheCodeReachesHasALayoutAndDealsThatClear()
		{
			// Daily packs use the fixed daily counts: DailyOther uses its own, and every pack
			// after it uses the season count. Every other pack uses Levels.Count.
			var reachable = Enum.GetValues<LevelDifficulty>().SelectMany(d => Enumerable.Range(0, d == LevelDifficulty.DailyOther ? AppSettings.DAILY_PUZZLE_OTHER_COUNT
				: d > LevelDifficulty.DailyOther ? AppSettings.DAILY_PUZZLE_SEASON_COUNT : Levels.Count(d)).Select(id => (d, id)));
			Assert.Equal(9 * 10 + 60 + 4 * 30, reachable.Count());
			var random = new Random(1);
			// Layouts shared by several levels are checked once, and the fixed seed makes every
			// deal the same on each run.
			foreach (var layout in reachable.Select(l => Levels.GetLayout(l.d, l.id)).Distinct())
			{
				// Each layout must have an even count of at most 144 points with no point twice,
				// so it can be dealt as pairs.
				Assert.True(layout.Count % 2 == 0 && layout.Count <= 144 && layout.Distinct().Count() == layout.Count);
				// A deal can be cleared by taking free matching pairs.
				Assert.True(Clearable(BoardRules.Deal(layout, BoardRules.ShuffledPairs(random), random)));
			}

			// The tutorial's layout holds its forced pairs in turn, each free when its turn comes.
			var tutorial = Levels.GetLayout(Levels.Tutorial).ToDictionary(p => p, p => Bamboo1);
			var order = Levels.GetLayout(Levels.Tutorial);
			// The first ten tutorial points are five forced pairs. Each pair must be free once the
			// pairs before it are gone.
			for (int i = 0; i < 10; i += 2)
			{
				Assert.True(BoardRules.IsFree(tutorial, order[i]) && BoardRules.IsFree(tutorial, order[i + 1]));
				tutorial.Remove(order[i]);
				tutorial.Remove(order[i + 1]);
			}
		}

		/// <summary>A search over the free matching pairs that finds a way to clear the board.</summary>
		static bool Clearable(Dictionary<Point3d, Tile> board, HashSet<string> seen = null)
		{
			seen ??= new HashSet<string>();
			if (board.Count == 0)
				return true;
			if (!seen.Add(string.Join(";", board.Keys.Select(p => p.ToString()).OrderBy(s => s))))
				return false;
			var free = board.Keys.Where(p => BoardRules.IsFree(board, p)).ToList();
			foreach (var a in free)
				foreach (var b in free.Where(b => b != a && board[a].Matches(board[b])))
				{
					var next = new Dictionary<Point3d, Tile>(board);
					next.Remove(a);
					next.Remove(b);
					if (Clearable(next, seen))
						return true;
				}
			return false;
		}

		[Fact]
		public void BadgesUnlockPacksAtTheirThresholdsAndThemesUnlockOneByOne()
		{
			var settings = new AppSettings();
			var reached = new List<LevelDifficulty>();
			for (int level = 0; level < 6; level++)
			{
				Assert.False(settings.IsLevelPackUnlockedWithBadges(LevelDifficulty.Animals));
				settings.MarkUserWonLevelWithTheme(LevelDifficulty.Easy, level, ThemeManager.Theme.Traditional, t => reached.Add(t.difficulty));
				// Winning the same level twice still counts as one badge, and the callback reports
				// the Animals pack only once, on the sixth level.
				settings.MarkUserWonLevelWithTheme(LevelDifficulty.Easy, level, ThemeManager.Theme.Traditional, t => reached.Add(t.difficulty));
			}
			Assert.Equal(6, settings.GetNumUnlockedBadges());
			Assert.Equal(new[] { LevelDifficulty.Animals }, reached);
			Assert.True(settings.IsLevelPackUnlockedWithBadges(LevelDifficulty.Animals));
			Assert.False(settings.IsLevelPackUnlockedWithBadges(LevelDifficulty.Spring));
			Assert.True(settings.IsLevelPackUnlockedWithBadges(LevelDifficulty.Expert));

			// New settings have Traditional and Modern unlocked. Unlocking Candy twice adds it
			// once, and the unlock stays inside this AppSettings instance.
			Assert.Equal(new[] { ThemeManager.Theme.Traditional, ThemeManager.Theme.Modern }, Enum.GetValues<ThemeManager.Theme>().Where(settings.IsThemeUnlocked));
			settings.UnlockTheme(ThemeManager.Theme.Candy);
			settings.UnlockTheme(ThemeManager.Theme.Candy);
			Assert.Equal(new[] { ThemeManager.Theme.Traditional, ThemeManager.Theme.Modern, ThemeManager.Theme.Candy }, Enum.GetValues<ThemeManager.Theme>().Where(settings.IsThemeUnlocked));
			Assert.False(new AppSettings().IsThemeUnlocked(ThemeManager.Theme.Candy));
		}

		[Fact]
		public void TheDailyPuzzleMovesOnADayAtATimeAcrossPacksAndSeasons()
		{
			// Replaces the global settings, because ProcessDailyPuzzle and StatsManager work on
			// the shared instance.
			var settings = AppSettingsManager.AppSettings = new AppSettings();
			settings.ProcessDailyPuzzle();
			Assert.True(settings.NewDailyPuzzle);

			// The "other" pack's last puzzle is followed by the season of the new day: 31 May, then 1 June.
			settings.DailyPuzzleTimer = new DateTime(2023, 5, 31);
			settings.CurrentDailyPuzzleLevel = LevelDifficulty.DailyOther;
			settings.OtherDailyPuzzleCounter = AppSettings.DAILY_PUZZLE_OTHER_COUNT - 1;
			StatsManager.GetStat(LevelDifficulty.DailyOther, 59).GamesStart = 1;
			// Finishing the last "other" puzzle moves the timer on one day and picks that day's
			// season pack at counter 0. It also resets the "other" counter and clears the start
			// count of the puzzle that was left.
			settings.ProcessDailyPuzzle();
			Assert.Equal((new DateTime(2023, 6, 1), LevelDifficulty.DailySummer, 0, 0), (settings.DailyPuzzleTimer, settings.CurrentDailyPuzzleLevel, settings.CurrentPuzzleCounter, settings.OtherDailyPuzzleCounter));
			Assert.Equal(0, StatsManager.GetStat(LevelDifficulty.DailyOther, 59).GamesStart);

			// Inside a pack it steps on; at a season pack's end the "other" pack comes back.
			settings.ProcessDailyPuzzle();
			Assert.Equal((LevelDifficulty.DailySummer, 1), (settings.CurrentDailyPuzzleLevel, settings.CurrentPuzzleCounter));
			settings.SummerDailyPuzzleCounter = AppSettings.DAILY_PUZZLE_SEASON_COUNT - 1;
			// At the last puzzle of a season pack the next puzzle comes from the "other" pack,
			// starting at 0.
			settings.ProcessDailyPuzzle();
			Assert.Equal((LevelDifficulty.DailyOther, 0), (settings.CurrentDailyPuzzleLevel, settings.CurrentPuzzleCounter));

			// A puzzle in progress is kept; late February is winter, 1 March spring.
			settings.DailyPuzzleInProgress = true;
			var timer = settings.DailyPuzzleTimer;
			settings.ProcessDailyPuzzle();
			// While a puzzle is in progress the day is not advanced and no new puzzle is flagged.
			Assert.Equal((timer, false), (settings.DailyPuzzleTimer, settings.NewDailyPuzzle));
			settings.DailyPuzzleInProgress = false;
			// The season is chosen for the day after the timer. A timer two days before the end of
			// February gives winter, and one set the day before the last day gives spring.
			foreach (var (day, season) in new[] { (new DateTime(2023, 2, 27), LevelDifficulty.DailyWinter), (new DateTime(2023, 2, 28), LevelDifficulty.DailySpring) })
			{
				settings.DailyPuzzleTimer = day;
				settings.CurrentDailyPuzzleLevel = LevelDifficulty.DailyOther;
				settings.OtherDailyPuzzleCounter = AppSettings.DAILY_PUZZLE_OTHER_COUNT - 1;
				settings.ProcessDailyPuzzle();
				Assert.Equal(season, settings.CurrentDailyPuzzleLevel);
			}
		}

		[Fact]
		public void AnAnimationEndsExactlyOnItsTargetAndAShakeComesBack()
		{
			var tile = new TileUI { Position = new Vector2(100, 200), Scale = Vector2.One };
			int completed = 0;
			// Moves linearly from (100,200) to (400,300) over 0.3 seconds. After 0.1 seconds, a
			// third of the way, X is 100+300/3=200 and Y is 200+100/3≈233.333.
			var move = TileAnimation.CreateMoveToAnimation(tile, AnimationType.MoveTo, tile.Position, new Vector2(400, 300), 0.3f);
			move.OnComplete = () => completed++;
			move.Update(0.1f);
			Assert.Equal(200, tile.Position.X, 3);
			Assert.Equal(233.333, tile.Position.Y, 3);
			// This step runs to 0.35 seconds, past the 0.3 second length, so the position clamps
			// to the target and OnComplete runs exactly once.
			move.Update(0.25f);
			Assert.Equal((new Vector2(400, 300), true, 1), (tile.Position, move.IsEnd, completed));

			// A shake's steps run one after another and end where the tile was.
			tile.StartShake();
			var seen = new List<float>();
			// Steps until the shake is gone, with 100 steps of 0.02 seconds as the limit.
			for (int i = 0; i < 100 && tile.ShakeAnimation != null; i++)
			{
				tile.Update(0.02f);
				seen.Add(tile.Position.X);
			}
			Assert.Equal(new Vector2(400, 300), tile.Position);
			// The shake swings up to 10 to the right and never goes left of where the tile rests.
			Assert.Equal((410f, 400f), (seen.Max(), seen.Min()));
			Assert.False(tile.IsShaking);
		}
	}
}
