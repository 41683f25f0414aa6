using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

namespace Salad
{
	/// <summary>
	/// The MonoGame game of a Salad app: it holds the screens by name, shows one at a time with a
	/// fade between them, and reads the input that the shown screen and its dialogs act on.
	/// </summary>
	public class SaladGame : Microsoft.Xna.Framework.Game
	{
		public static SaladGame Instance { get; private set; }

		/// <summary>The platform's services; the activity sets it before the game starts.</summary>
		public static PlatformHelper PlatformHelper { get; set; }

		protected readonly GraphicsDeviceManager graphics;

		readonly Dictionary<string, SaladGameComponent> screens = new Dictionary<string, SaladGameComponent>();

		readonly ConcurrentQueue<Action> gameThreadJobs = new ConcurrentQueue<Action>();

		/// <summary>The batch every component draws with.</summary>
		internal SaladSpriteBatch Batch { get; private set; }

		BasicEffect fade;

		public SoundsEngine SoundsEngine { get; } = new SoundsEngine();
		public SaladUtil Util { get; } = new SaladUtil();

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

		public SaladGameComponent this[string name] => screens.TryGetValue(name, out var screen) ? screen : null;

		/// <summary>The name of the screen shown now, or fading in.</summary>
		public string CurrentScreen { get; private set; }

		/// <summary>The name of the screen the last StartTransition goes to.</summary>
		public string TransitionDest { get; private set; }

		/// <summary>This frame's touches in window pixels, with the left mouse button as one more touch.</summary>
		internal TouchCollection Touches { get; set; } = new TouchCollection(new TouchLocation[0]);

		/// <summary>The back key went down this frame and no component has taken it yet.</summary>
		internal bool BackPressed { get; set; }

		const int MouseTouchId = -2;
		bool mouseWasDown, backWasDown;

		protected override void Initialize()
		{
			base.Initialize();
			Batch = new SaladSpriteBatch(GraphicsDevice);
			fade = new BasicEffect(GraphicsDevice) { TextureEnabled = true, VertexColorEnabled = true };
			PlatformHelper.Initialize(this);
			Window.ClientSizeChanged += (s, e) =>
			{
				foreach (var screen in screens.Values)
					SetupDrawModes(screen);
			};
		}

		/// <summary>Registers the screen under its name and initializes it; it stays hidden until StartTransition.</summary>
		protected void RegisterScreen(string name, SaladGameComponent screen)
		{
			screens[name] = screen;
			screen.Initialize();
			SetupDrawModes(screen);
		}

		void SetupDrawModes(SaladGameComponent component)
		{
			SetupDrawMode(component);
			foreach (var child in component.Children)
				SetupDrawModes(child);
		}

		/// <summary>Fits the component's canvas into the window, centred, and calls its OnResize.</summary>
		public void SetupDrawMode(SaladGameComponent component)
		{
			var mode = component.DrawMode;
			var size = new Vector2(GraphicsDevice.PresentationParameters.BackBufferWidth, GraphicsDevice.PresentationParameters.BackBufferHeight);
			mode.Scale = Math.Min(size.X / mode.BaseWidth, size.Y / mode.BaseHeight);
			mode.PaddingWidth = (size.X / mode.Scale - mode.BaseWidth) / 2;
			mode.PaddingHeight = (size.Y / mode.Scale - mode.BaseHeight) / 2;
			component.OnResize();
		}

		/// <summary>The shown screen fades out, then the named one fades in.</summary>
		public void StartTransition(string screenName)
		{
			TransitionDest = screenName;
			if (CurrentScreen != null && CurrentScreen != screenName)
				screens[CurrentScreen].FadeOut();
		}

		public string GetResourceString(string key)
		{
			return PlatformHelper.GetResourceString(key);
		}

		/// <summary>Runs the job on the game thread, at the start of the next frame's update.</summary>
		public void DispatchOnGameThread(Action job)
		{
			gameThreadJobs.Enqueue(job);
		}

		/// <summary>Takes this frame's back key press, so that only one component acts on it.</summary>
		internal bool TakeBackPress()
		{
			bool pressed = BackPressed;
			BackPressed = false;
			return pressed;
		}

		void ReadInput()
		{
			var touches = new List<TouchLocation>(TouchPanel.GetState());
			var mouse = Mouse.GetState();
			bool down = IsActive && mouse.LeftButton == ButtonState.Pressed;
			if (down || mouseWasDown)
				touches.Add(new TouchLocation(MouseTouchId, !down ? TouchLocationState.Released : mouseWasDown ? TouchLocationState.Moved : TouchLocationState.Pressed,
					new Vector2(mouse.X, mouse.Y)));
			mouseWasDown = down;
			Touches = new TouchCollection(touches.ToArray());

			bool back = Keyboard.GetState().IsKeyDown(Keys.Escape) || GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed;
			BackPressed = back && !backWasDown;
			backWasDown = back;
		}

		protected override void Update(GameTime gameTime)
		{
			ReadInput();
			for (int n = gameThreadJobs.Count; n > 0 && gameThreadJobs.TryDequeue(out var job); n--)
				job();

			if (TransitionDest != CurrentScreen && (CurrentScreen == null || !screens[CurrentScreen].Visible))
			{
				CurrentScreen = TransitionDest;
				screens[CurrentScreen].ChildFadeIn();
			}

			float seconds = (float)gameTime.ElapsedGameTime.TotalSeconds;
			foreach (var screen in screens.Values)
				UpdateComponent(screen, gameTime, seconds);
			base.Update(gameTime);
		}

		void UpdateComponent(SaladGameComponent component, GameTime gameTime, float seconds)
		{
			if (!component.Enabled)
				return;
			component.StepTransition(seconds);
			component.Update(gameTime);
			foreach (var child in component.Children.ToArray())
				UpdateComponent(child, gameTime, seconds);
		}

		protected override void Draw(GameTime gameTime)
		{
			GraphicsDevice.Clear(Color.Black);
			foreach (var screen in screens.Values)
				DrawComponent(screen, gameTime);
			base.Draw(gameTime);
		}

		void DrawComponent(SaladGameComponent component, GameTime gameTime)
		{
			if (!component.Visible)
				return;
			var viewport = GraphicsDevice.Viewport;
			fade.View = Matrix.CreateTranslation(0, component.SlideOffset, 0) * component.DrawMode.Transform;
			fade.Projection = Matrix.CreateOrthographicOffCenter(0, viewport.Width, viewport.Height, 0, 0, -1);
			// Premultiplied colours fade by scaling all four channels.
			fade.DiffuseColor = new Vector3(component.Alpha);
			fade.Alpha = component.Alpha;
			Batch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.LinearClamp, null, null, fade);
			component.Draw(gameTime);
			Batch.End();
			foreach (var child in component.Children.ToArray())
				DrawComponent(child, gameTime);
		}
	}
}
