using System;
using System.Collections.Generic;
using System.Linq;
using Mahjong.Screens;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;
using Salad;
using Salad.Advertising;

namespace Mahjong.GameModel
{
	/// <summary>
	/// The board, the screen "gameModel": the tiles of a level, picked two by two; undo, hint,
	/// reshuffle and pause; the tutorial on the first game; the win and game-over dialogs. A game in
	/// progress is kept in AppSettings.CurrentGameData after every change.
	/// </summary>
	public class GameModelUI : SaladGameComponent
	{
		public const int TILE_WIDTH = 80;
		public const int TILE_HEIGHT = 100;
		/// <summary>How far each layer is drawn up and to the left of the one below.</summary>
		const int LAYER_OFFSET = 7;
		const int SCORE_PER_PAIR = 10;
		/// <summary>The top of the screen holds the buttons and the score; the board lies below.</summary>
		const int BOARD_TOP = 130;

		public static class ButtonIndexes
		{
			public const int PAUSE_BUTTON = 0;
			public const int UNDO_BUTTON = 1;
			public const int HINT_BUTTON = 2;
			public const int RESHUFFLE_BUTTON = 3;
		}

		readonly DrawMode mainDraw = new DrawMode(1600, 960);
		readonly Random random = new Random();

		internal Dictionary<Point3d, Tile> board = new Dictionary<Point3d, Tile>();
		internal Dictionary<Point3d, TileUI> tiles = new Dictionary<Point3d, TileUI>();
		/// <summary>Matched tiles still flying away.</summary>
		readonly List<TileUI> leaving = new List<TileUI>();
		internal Stack<Move> history = new Stack<Move>();
		internal Tutorial tutorial;
		Vector2 boardOrigin;

		public BoardState BoardState { get; private set; }
		GestureState gestureState;
		/// <summary>Runs once when no tile moves any more.</summary>
		internal Action afterAnimations;

		internal Point3d selected;
		internal Pair<Point3d, Point3d> hint;
		float idleSeconds;

		public int Score { get; private set; }
		public int Moves { get; private set; }
		public int HintsLeft { get; private set; }
		public TimeSpan Time { get; private set; }
		public bool IsDailyPuzzle { get; private set; }
		/// <summary>The last win gained a badge: the level was not won with that theme before.</summary>
		public bool IsFirstTimeUserWonThisBadge { get; private set; }

		internal PauseDialog pauseDialog;
		internal GameOverDialog gameOverDialog;
		internal PurchaseScreen purchaseScreen;
		internal ConfirmDialog askReshuffle, askBuyShuffles, askReshuffleOnGameOver, askBuyShufflesOnGameOver, tutorialFinished, tutorialQuit;
		internal ShowAdsDialog videoOnGameOver, videoOnReshuffle;
		AutomaticRewardCollectDialog rewardDialog;
		internal GameWinDialog gameWinDialog;
		internal DailyWinDialog dailyWinDialog;

		public GameModelUI(SaladGame game) : base(game)
		{
			keyboardButtonsEnabled = true;
		}

		static AppSettings Settings => AppSettingsManager.AppSettings;

		public override void Initialize()
		{
			base.Initialize();
			string font = "fonts/franklin_gothic_demi_cond_regular49";
			InitializeDrawMode(mainDraw,
				new GameButton(new Vector2(90, 65), "gamemodel/pause", null, null, null, false, "sounds/button"),
				new GameButton(new Vector2(1180, 65), "gamemodel/undo", null, null, null, false, "sounds/button"),
				new GameButton(new Vector2(1340, 65), "gamemodel/hint", "", font, Color.White, false, "sounds/button"),
				new GameButton(new Vector2(1500, 65), "gamemodel/reshuffle", "", font, Color.White, false, "sounds/button"));

			RegisterChild(pauseDialog = new PauseDialog(game));
			RegisterChild(gameOverDialog = new GameOverDialog(game));
			RegisterChild(askReshuffle = new ConfirmDialog(game, ConfirmDialog.Mode.ModeAskUserItHeWantsToReshuffle, Reshuffle));
			RegisterChild(askBuyShuffles = new ConfirmDialog(game, ConfirmDialog.Mode.ModeAskUserIfHeWantsToBuyMoreShuffles, () => OpenShuffleShop(null)));
			RegisterChild(askReshuffleOnGameOver = new ConfirmDialog(game, ConfirmDialog.Mode.ModeAskUserToReshuffleOnGameOver, Reshuffle, ShowGameOver));
			RegisterChild(askBuyShufflesOnGameOver = new ConfirmDialog(game, ConfirmDialog.Mode.ModeAskUserToBuyShufflesOnGameOver,
				() => OpenShuffleShop(() => { if (Settings.PlayerInfo.Shuffles > 0) askReshuffleOnGameOver.ChildPopIn(); else ShowGameOver(); }), ShowGameOver));
			// Without a video to show, each video offer gives way to the offer to buy shuffles. A
			// video watched at game over brings its shuffles, and then the offer to reshuffle.
			RegisterChild(videoOnGameOver = new ShowAdsDialog(game, ShowAdsDialog.Mode.ModeGameOverPromptToWatchVideoToGetShuffles,
				mode => askBuyShufflesOnGameOver.ChildPopIn(), watched => { if (!watched) ShowGameOver(); }, mode => askBuyShufflesOnGameOver.ChildPopIn()));
			RegisterChild(videoOnReshuffle = new ShowAdsDialog(game, ShowAdsDialog.Mode.ModeGameScreenGetShufflesIfClickOnReshuffleButton, mode => askBuyShuffles.ChildPopIn()));
			RegisterChild(rewardDialog = new AutomaticRewardCollectDialog(game));
			RegisterChild(tutorialFinished = new ConfirmDialog(game, ConfirmDialog.Mode.ModeTutorialFinished,
				() => { EndTutorial(); NewGame(Settings.CurrentLevelStartingState.CurrentLevelDificulty, Settings.CurrentLevelStartingState.CurrentLevelId, Settings.CurrentLevelStartingState.CurrentLevelTheme, false); },
				() => { EndTutorial(); game.StartTransition("mainMenu"); }));
			RegisterChild(tutorialQuit = new ConfirmDialog(game, ConfirmDialog.Mode.ModeTutorialQuitAsk, () => { EndTutorial(); game.StartTransition("mainMenu"); }));
			RegisterChild(purchaseScreen = new PurchaseScreen(game));
			// The coin and shuffle counters open the shop.
			RegisterChild(new CurrencyControls(this, mainDraw.BaseWidth, mainDraw.BaseHeight, game, purchaseScreen, new Vector2(130, 180), new Vector2(130, 250), 1, false, CurrencyControls.SnapMode.TopLeft));
			RegisterChild(gameWinDialog = new GameWinDialog(game));
			RegisterChild(dailyWinDialog = new DailyWinDialog(game));
		}

		/// <summary>The shop opens on its shuffles tab; onClose runs once when it closes.</summary>
		void OpenShuffleShop(PurchaseScreen.OnPurchaseScreenCloseCallback onClose)
		{
			purchaseScreen.SetTab(false);
			purchaseScreen.SetOnCloseAction(onClose);
			purchaseScreen.ChildPopIn();
		}

		void EndTutorial()
		{
			Settings.PlayTutorial = false;
			// The board is emptied too, so that leaving it keeps no game.
			board.Clear();
			Settings.CurrentGameData.Clear();
			GameServicesHelper.Instance.SaveSettings();
		}

		/// <summary>
		/// Starts the level with the theme; with resume, the game kept in CurrentGameData goes on
		/// instead. While AppSettings.PlayTutorial holds, the tutorial's board is played first.
		/// </summary>
		public void NewGame(LevelDifficulty difficulty, int levelId, ThemeManager.Theme theme, bool resume)
		{
			Settings.CurrentLevelStartingState = new CurrentLevelStartingState(difficulty, levelId, theme);
			IsDailyPuzzle = difficulty >= LevelDifficulty.DailyOther;
			board = new Dictionary<Point3d, Tile>();
			tiles = new Dictionary<Point3d, TileUI>();
			leaving.Clear();
			selected = null;
			hint = null;
			idleSeconds = 0;
			tutorial = null;
			var data = Settings.CurrentGameData;
			if (resume && data.ContainsKey("Tiles"))
			{
				board = (Dictionary<Point3d, Tile>)data["Tiles"];
				history = (Stack<Move>)data["History"];
				Score = Convert.ToInt32(data["Score"]);
				Moves = Convert.ToInt32(data["Moves"]);
				HintsLeft = Convert.ToInt32(data["Hints"]);
				Time = TimeSpan.FromSeconds(Convert.ToDouble(data["Time"]));
				if (data.TryGetValue("TutorialStep", out var step))
					tutorial = new Tutorial(mainDraw, game, (Tutorial.TutorialStep)Convert.ToInt32(step));
			}
			else
			{
				history = new Stack<Move>();
				Score = Moves = 0;
				HintsLeft = AppConstants.Game.NumHints;
				Time = TimeSpan.Zero;
				var faces = BoardRules.ShuffledPairs(random);
				if (Settings.PlayTutorial)
				{
					tutorial = new Tutorial(mainDraw, game);
					// The layout lists the tutorial's forced pairs in turn, so each gets a matching pair.
					var layout = Levels.GetLayout(Levels.Tutorial);
					for (int i = 0; i < layout.Count; i++)
						board[layout[i]] = faces[i];
				}
				else
				{
					board = BoardRules.Deal(Levels.GetLayout(difficulty, levelId), faces, random);
					StatsManager.GetStat(difficulty, levelId).GamesStart++;
					Settings.GamesPlayed++;
					if (IsDailyPuzzle)
						Settings.DailyPuzzlesPlayed++;
				}
			}
			if (IsDailyPuzzle)
				Settings.DailyPuzzleInProgress = true;

			PlaceBoard();
			foreach (var p in board.Keys)
			{
				var tile = AddTileUI(p, new Vector2(PositionOf(p).X, -TILE_HEIGHT));
				tile.StartMoveToAnimation(PositionOf(p));
			}
			BoardState = BoardState.StartAnimation;
			afterAnimations = Settle;
			SaveGame();
		}

		/// <summary>Centres the board's tiles below the top bar.</summary>
		void PlaceBoard()
		{
			var points = board.Keys.Concat(history.SelectMany(m => new[] { m.Point1, m.Point2 })).ToList();
			if (points.Count == 0)
				return;
			// Tiles span X to X + 2 half steps, so the board's middle is at (min + max + 2) / 2 half steps.
			var middle = new Vector2((points.Min(p => p.X) + points.Max(p => p.X) + 2) * TILE_WIDTH / 4f,
				(points.Min(p => p.Y) + points.Max(p => p.Y) + 2) * TILE_HEIGHT / 4f);
			boardOrigin = new Vector2(mainDraw.BaseWidth / 2f, (BOARD_TOP + mainDraw.BaseHeight) / 2f) - middle;
		}

		/// <summary>The centre of a tile at the point.</summary>
		Vector2 PositionOf(Point3d p)
		{
			return boardOrigin + new Vector2((p.X + 1) * TILE_WIDTH / 2f, (p.Y + 1) * TILE_HEIGHT / 2f) - new Vector2(LAYER_OFFSET * p.Z);
		}

		TileUI AddTileUI(Point3d p, Vector2 position)
		{
			var tile = new TileUI { Tile = board[p], Point = p, Position = position, Scale = Vector2.One };
			tiles[p] = tile;
			return tile;
		}

		void Settle()
		{
			BoardState = BoardState.Idle;
			CheckEnd();
		}

		/// <summary>The tile at the point is picked: two free matching tiles in turn are taken away.</summary>
		public void Pick(Point3d p)
		{
			idleSeconds = 0;
			if (BoardState != BoardState.Idle || !tiles.ContainsKey(p))
				return;
			if (tutorial != null && tutorial.IsActive && !tutorial.IsSelectValid(p))
				return;
			if (!BoardRules.IsFree(board, p))
			{
				Shake(tiles[p]);
				return;
			}
			if (selected == null || selected == p)
			{
				selected = selected == null ? p : null;
				return;
			}
			var first = selected;
			selected = null;
			if (!board[first].Matches(board[p]))
			{
				Shake(tiles[first]);
				Shake(tiles[p]);
				return;
			}
			Match(first, p);
		}

		/// <summary>A shake starts where the tile is, so one is not started over another.</summary>
		static void Shake(TileUI tile)
		{
			if (!tile.IsShaking)
				tile.StartShake();
		}

		void Match(Point3d a, Point3d b)
		{
			history.Push(new Move { Point1 = a, Point2 = b, Tile1 = board[a], Tile2 = board[b], Score = Score, Moves = Moves });
			Score += SCORE_PER_PAIR;
			Moves++;
			hint = null;

			// The two tiles swing round to meet side by side between them, then fly off the top.
			var left = tiles[a].Position.X <= tiles[b].Position.X ? tiles[a] : tiles[b];
			var right = left == tiles[a] ? tiles[b] : tiles[a];
			var meet = (left.Position + right.Position) / 2;
			SwingTo(left, meet - new Vector2(TILE_WIDTH / 2f, 0), false);
			SwingTo(right, meet + new Vector2(TILE_WIDTH / 2f, 0), true);
			foreach (var p in new[] { a, b })
			{
				leaving.Add(tiles[p]);
				tiles.Remove(p);
				board.Remove(p);
			}
			tutorial?.TilesMoved();
			CheckEnd();
			SaveGame();
		}

		/// <summary>
		/// A half circle from the tile to the target, over the top; it starts half a tile out to the
		/// tile's side, which TileAnimation.MoveAlongCircle shifts back.
		/// </summary>
		void SwingTo(TileUI tile, Vector2 target, bool fromRight)
		{
			var start = tile.Position + new Vector2(fromRight ? TILE_WIDTH / 2f : -TILE_WIDTH / 2f, 0);
			var toStart = (start - target) / 2;
			tile.Center = target + toStart;
			tile.Radius = toStart.Length();
			tile.StartAngle = (float)Math.Atan2(toStart.Y, toStart.X);
			tile.StopAngle = tile.StartAngle + (fromRight ? -MathHelper.Pi : MathHelper.Pi);
			tile.StartFromRight = fromRight;
			tile.StartMatchAnimation(new Vector2(0.5f), new[] { target, new Vector2(target.X, -TILE_HEIGHT) });
		}

		/// <summary>A cleared board (or a finished tutorial) wins; a board with no free pair is over.</summary>
		void CheckEnd()
		{
			if (board.Count == 0 || (tutorial != null && !tutorial.IsActive))
			{
				BoardState = BoardState.EndGameWinAnimation;
				afterAnimations = tutorial != null ? tutorialFinished.ChildPopIn : Win;
			}
			else if (BoardRules.FindFreePair(board) == null)
			{
				BoardState = BoardState.EndGameOver;
				afterAnimations = GameOver;
			}
		}

		void Win()
		{
			var start = Settings.CurrentLevelStartingState;
			IsFirstTimeUserWonThisBadge = !Settings.IsLevelBadgeUnlocked(start.CurrentLevelTheme, start.CurrentLevelDificulty, start.CurrentLevelId);
			string packUnlocked = null;
			Settings.MarkUserWonLevelWithTheme(start.CurrentLevelDificulty, start.CurrentLevelId, start.CurrentLevelTheme,
				threshold => packUnlocked = string.Format(game.GetResourceString("MessageDialog/PackUnlocked"), game.GetResourceString("Pack/" + threshold.difficulty)));
			var stat = StatsManager.GetStat(start.CurrentLevelDificulty, start.CurrentLevelId);
			stat.GamesWin++;
			if (stat.BestTime == null || Time < stat.BestTime)
				stat.BestTime = Time;
			stat.BestScore = Math.Max(stat.BestScore, Score);
			Settings.GamesWins++;
			Settings.PlayerInfo.Coins += AppConstants.Currency.Rewards.LevelCompleteRewardCoins;
			Settings.CurrentGameData.Clear();
			if (IsDailyPuzzle)
				Settings.DailyPuzzleInProgress = false;
			GameServicesHelper.Instance.SaveSettings();
			MessageDialog message;
			if (IsDailyPuzzle)
			{
				dailyWinDialog.Score = Score;
				dailyWinDialog.Time = Time;
				dailyWinDialog.ChildPopIn();
				message = dailyWinDialog.messageDialog;
			}
			else
			{
				gameWinDialog.Score = Score;
				gameWinDialog.Time = Time;
				gameWinDialog.ChildPopIn();
				message = gameWinDialog.messageDialog;
			}
			// A pack opened by this win's badges is told over the win dialog.
			if (packUnlocked != null)
			{
				message.Message = packUnlocked;
				message.ChildPopIn();
			}
		}

		/// <summary>
		/// No free pair is left: a reshuffle is offered, or a video for shuffles, or shuffles to buy,
		/// then the game-over dialog.
		/// </summary>
		void GameOver()
		{
			if (IsDailyPuzzle)
				Settings.DailyPuzzleInProgress = false;
			if (Settings.PlayerInfo.Shuffles > 0)
				askReshuffleOnGameOver.ChildPopIn();
			else
				OfferVideo(videoOnGameOver, askBuyShufflesOnGameOver);
		}

		/// <summary>The game is lost: unless ads are removed, an interstitial shows over the game-over dialog.</summary>
		void ShowGameOver()
		{
			if (!MainActivity.Current.CheckAdsRemoved())
				AdManager.Instance.ShowInterstitial(AppConstants.Interstitial.GameOver);
			gameOverDialog.ChildPopIn();
		}

		/// <summary>A video for shuffles, once its placement's cooldown allows; until then the other offer.</summary>
		void OfferVideo(ShowAdsDialog video, ConfirmDialog otherwise)
		{
			if (Settings.CanWatchVideoDueToTimer(video.GetVideoZoneFromMode()))
				video.ChildPopIn();
			else
				otherwise.ChildPopIn();
		}

		public void Undo()
		{
			if (BoardState != BoardState.Idle || history.Count == 0 || (tutorial != null && !tutorial.CanUndo()))
				return;
			var move = history.Pop();
			selected = null;
			hint = null;
			foreach (var (p, tile) in new[] { (move.Point1, move.Tile1), (move.Point2, move.Tile2) })
			{
				board[p] = tile;
				AddTileUI(p, new Vector2(PositionOf(p).X, -TILE_HEIGHT)).StartUndoMoveToAnimation(PositionOf(p));
			}
			Score = move.Score;
			Moves = move.Moves;
			SaveGame();
		}

		/// <summary>Shows a free pair; each game has AppConstants.Game.NumHints of them.</summary>
		public void Hint()
		{
			if (BoardState != BoardState.Idle || HintsLeft == 0 || (tutorial != null && !tutorial.CanHint()))
				return;
			hint = BoardRules.FindFreePair(board);
			if (hint != null)
				HintsLeft--;
			SaveGame();
		}

		/// <summary>The reshuffle button: asks to use one of the player's shuffles, or to get more (a video first).</summary>
		void AskReshuffle()
		{
			if (BoardState != BoardState.Idle || (tutorial != null && !tutorial.CanReshuffle()))
				return;
			if (Settings.PlayerInfo.Shuffles > 0)
				askReshuffle.ChildPopIn();
			else
				OfferVideo(videoOnReshuffle, askBuyShuffles);
		}

		/// <summary>Deals the tiles left anew on the places left, for one of the player's shuffles.</summary>
		public void Reshuffle()
		{
			if (Settings.PlayerInfo.Shuffles <= 0)
				return;
			Settings.PlayerInfo.Shuffles--;
			var looks = tiles.Values.ToDictionary(t => t.Tile);
			board = BoardRules.Deal(board.Keys.ToList(), BoardRules.InPairs(board.Values), random);
			tiles = new Dictionary<Point3d, TileUI>();
			foreach (var pair in board)
			{
				var tile = looks[pair.Value];
				tile.Point = pair.Key;
				tiles[pair.Key] = tile;
				tile.StartReshuffleMoveToAnimation(PositionOf(pair.Key));
			}
			selected = null;
			hint = null;
			BoardState = BoardState.ReshuffleAnimationStart;
			afterAnimations = Settle;
			SaveGame();
		}

		void Pause()
		{
			if (tutorial != null && tutorial.IsActive)
			{
				tutorialQuit.ChildPopIn();
				return;
			}
			if (IsDailyPuzzle)
				Settings.DailyPuzzleInProgress = false;
			pauseDialog.ChildPopIn();
		}

		/// <summary>The game in progress, in the entries AppSettings.SerializationTypes names.</summary>
		void SaveGame()
		{
			var data = Settings.CurrentGameData;
			data.Clear();
			data["Tiles"] = board;
			data["History"] = history;
			data["Score"] = Score;
			data["Moves"] = Moves;
			data["Hints"] = HintsLeft;
			data["Time"] = Time.TotalSeconds;
			if (tutorial != null)
				data["TutorialStep"] = tutorial.ActualStep;
			AppSettingsManager.SaveSettings();
		}

		internal override void OnBackButton()
		{
			Pause();
		}

		protected override void OnVisibleChanged(object sender, EventArgs args)
		{
			base.OnVisibleChanged(sender, args);
			// The time played is kept when the board is left.
			if (!Visible && board.Count > 0)
				SaveGame();
		}

		protected override GameButtonState GetButtonState(int button)
		{
			bool locked = tutorial != null && !tutorial.CanUndo();
			if (button == ButtonIndexes.UNDO_BUTTON && (locked || history.Count == 0))
				return GameButtonState.NonClickableGrey;
			if (button == ButtonIndexes.HINT_BUTTON && (locked || HintsLeft == 0))
				return GameButtonState.NonClickableGrey;
			if (button == ButtonIndexes.RESHUFFLE_BUTTON && locked)
				return GameButtonState.NonClickableGrey;
			return GameButtonState.ClickableNormal;
		}

		public override void ButtonSelected(int button)
		{
			if (button == ButtonIndexes.PAUSE_BUTTON)
				Pause();
			else if (button == ButtonIndexes.UNDO_BUTTON)
				Undo();
			else if (button == ButtonIndexes.HINT_BUTTON)
				Hint();
			else if (button == ButtonIndexes.RESHUFFLE_BUTTON)
				AskReshuffle();
		}

		static bool IsMoving(TileUI tile)
		{
			return tile.ShakeAnimation != null || tile.MatchAnimation != null || tile.ScaleAnimation != null || tile.MoveAnimation != null;
		}

		public override void Update(GameTime gameTime)
		{
			base.Update(gameTime);
			float seconds = (float)gameTime.ElapsedGameTime.TotalSeconds;
			foreach (var tile in tiles.Values.Concat(leaving).ToList())
				tile.Update(seconds);
			leaving.RemoveAll(t => !IsMoving(t));
			if (ActiveChild != null || IsTransitioning || !Visible)
				return;
			rewardDialog.ProcessMessages();
			if (Settings.WasGameOverRewardGiven && ActiveChild == null)
			{
				Settings.WasGameOverRewardGiven = false;
				if (BoardState == BoardState.EndGameOver)
					GameOver();
			}
			if (ActiveChild != null)
				return;
			if (afterAnimations != null && leaving.Count == 0 && !tiles.Values.Any(IsMoving))
			{
				var next = afterAnimations;
				afterAnimations = null;
				next();
			}
			if (BoardState != BoardState.Idle)
				return;

			Time += gameTime.ElapsedGameTime;
			idleSeconds += seconds;
			if (idleSeconds >= AppConstants.Game.UserIdleTimeBeforeWeHighlightHintSeconds && hint == null && (tutorial == null || !tutorial.IsActive))
				hint = BoardRules.FindFreePair(board);

			foreach (var touch in GetTrueTouchState())
			{
				if (touch.State == TouchLocationState.Pressed)
					gestureState = DrawMode.Buttons.Any(b => b.Contains(touch.Position)) ? GestureState.Inactive : GestureState.Pressing;
				else if (touch.State == TouchLocationState.Released && gestureState == GestureState.Pressing)
				{
					gestureState = GestureState.Inactive;
					var tile = TileAt(touch.Position);
					if (tile != null)
						Pick(tile.Point);
				}
			}
		}

		/// <summary>The topmost tile under the point.</summary>
		TileUI TileAt(Vector2 point)
		{
			return DrawOrder().LastOrDefault(t => Math.Abs(point.X - t.Position.X) <= TILE_WIDTH / 2f && Math.Abs(point.Y - t.Position.Y) <= TILE_HEIGHT / 2f);
		}

		IEnumerable<TileUI> DrawOrder()
		{
			return tiles.Values.OrderBy(t => t.Point.Z).ThenBy(t => t.Point.Y).ThenBy(t => t.Point.X);
		}

		public override void Draw(GameTime gameTime)
		{
			base.Draw(gameTime);
			game.Util.DrawRectangle(batch, new Rectangle((int)-DrawMode.PaddingWidth, (int)-DrawMode.PaddingHeight,
				(int)(DrawMode.BaseWidth + 2 * DrawMode.PaddingWidth) + 1, (int)(DrawMode.BaseHeight + 2 * DrawMode.PaddingHeight) + 1), new Color(25, 70, 60));

			var theme = (int)Settings.CurrentLevelStartingState.CurrentLevelTheme;
			// A guided step of the tutorial marks its pair as a hint's pair is marked.
			var marked = tutorial != null && tutorial.IsActive && tutorial.Selection1 != null ? new Pair<Point3d, Point3d>(tutorial.Selection1, tutorial.Selection2) : hint;
			foreach (var tile in DrawOrder().Concat(leaving))
			{
				var size = new Vector2(TILE_WIDTH, TILE_HEIGHT) * tile.Scale;
				game.Util.DrawRectangle(batch, new Rectangle((int)(tile.Position.X - size.X / 2 + LAYER_OFFSET), (int)(tile.Position.Y - size.Y / 2 + LAYER_OFFSET), (int)size.X, (int)size.Y), new Color(0, 0, 0, 120));
				var color = tile.Point == selected ? Color.Gold : marked != null && (tile.Point == marked.First || tile.Point == marked.Second) ? Color.LightGreen : Color.White;
				batch.Draw("gamemodel/themes/" + theme + "/" + tile.Tile.Type + tile.Tile.Kind, tile.Position, tile.Scale, color);
			}

			var font = AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular49");
			batch.DrawWrappedString(game.GetResourceString("GameWinDialog/Score") + " " + Score, new Rectangle(200, 30, 400, 70), FontMode.LeftJustify, VerticalAlign.Center, Color.White, false, font);
			batch.DrawWrappedString(Time.ToString(@"mm\:ss"), new Rectangle(600, 30, 400, 70), FontMode.Center, VerticalAlign.Center, Color.White, false, font);
			DrawMode.Buttons[ButtonIndexes.HINT_BUTTON].Caption = HintsLeft.ToString();
			DrawMode.Buttons[ButtonIndexes.RESHUFFLE_BUTTON].Caption = Settings.PlayerInfo.Shuffles.ToString();
			DrawAllButtons();
			tutorial?.Draw(batch);
		}
	}
}
