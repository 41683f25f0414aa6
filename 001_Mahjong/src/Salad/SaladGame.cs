using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Salad
{
	/// <summary>
	/// The MonoGame game of a Salad app: it holds the screens by name and shows one at a time.
	/// </summary>
	public class SaladGame : Microsoft.Xna.Framework.Game
	{
		public static SaladGame Instance { get; private set; }

		public static PlatformHelper PlatformHelper { get; set; }

		protected readonly GraphicsDeviceManager graphics;

		readonly Dictionary<string, GameComponent> screens = new Dictionary<string, GameComponent>();

		readonly ConcurrentQueue<Action> gameThreadJobs = new ConcurrentQueue<Action>();

		public SaladGame()
		{
			Instance = this;
			graphics = new GraphicsDeviceManager(this);
			graphics.PreferredBackBufferWidth = 1280;
			graphics.PreferredBackBufferHeight = 720;
			IsMouseVisible = true;
			Window.AllowUserResizing = true;
			Window.Title = GameName;
		}

		public virtual string GameName => "Salad";

		public GameComponent this[string name] => screens.TryGetValue(name, out var screen) ? screen : null;

		/// <summary>The name of the screen shown now.</summary>
		public string CurrentScreen { get; private set; }

		protected void RegisterScreen(string name, DrawableGameComponent screen)
		{
			screens[name] = screen;
			screen.Enabled = screen.Visible = false;
			Components.Add(screen);
		}

		public void ShowScreen(string name)
		{
			foreach (var pair in screens)
			{
				bool shown = pair.Key == name;
				pair.Value.Enabled = shown;
				((DrawableGameComponent)pair.Value).Visible = shown;
			}
			CurrentScreen = name;
		}

		public string GetResourceString(string key)
		{
			return PlatformHelper?.GetResourceString(key) ?? key;
		}

		/// <summary>Runs the job on the game thread, at the start of the next frame's update.</summary>
		public void DispatchOnGameThread(Action job)
		{
			gameThreadJobs.Enqueue(job);
		}

		protected override void Update(GameTime gameTime)
		{
			while (gameThreadJobs.TryDequeue(out var job))
				job();
			base.Update(gameTime);
		}

		protected override void Draw(GameTime gameTime)
		{
			GraphicsDevice.Clear(Color.Black);
			base.Draw(gameTime);
		}
	}
}
