using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;

namespace Salad
{
	/// <summary>
	/// A screen or dialog of a Salad game. It lays its buttons out on its DrawMode's canvas,
	/// hit-tests touches and clicks against them and calls ButtonSelected with the index of the one
	/// released on, and shows itself as a child of its parent through the TransitionMode states.
	/// SaladGame updates and draws it, its batch begun with the DrawMode's transform, and then its
	/// children on top of it.
	/// </summary>
	public class SaladGameComponent : DrawableGameComponent
	{
		/// <summary>Seconds a fade or a slide takes.</summary>
		const float TransitionSeconds = 0.25f;

		protected SaladGame game;

		/// <summary>When set, the back key (Escape on a desktop) calls OnBackButton.</summary>
		protected bool keyboardButtonsEnabled;

		/// <summary>One entry per button: a touch is down on it.</summary>
		protected bool[] buttonHover = new bool[0];

		/// <summary>The canvas of this game's screens, until the component sets its own.</summary>
		public DrawMode DrawMode { get; set; } = new DrawMode(1600, 960);

		/// <summary>The child dialog open on this component, if any; input goes to it.</summary>
		public SaladGameComponent ActiveChild { get; set; }

		public SaladGameComponent Parent { get; private set; }

		internal readonly List<SaladGameComponent> Children = new List<SaladGameComponent>();

		internal TransitionMode Transition { get; private set; }

		/// <summary>How far the fade or slide has come: 0 hidden, 1 fully shown.</summary>
		float progress = 1;

		readonly List<string> demandAssets = new List<string>();

		int pressedTouchId = -1;
		int pressedButton = -1;

		public SaladGameComponent(SaladGame game) : base(game)
		{
			this.game = game;
			Visible = Enabled = false;
		}

		protected SaladSpriteBatch batch => game.Batch;

		public bool IsTransitioning => Transition == TransitionMode.StartFadingIn || Transition == TransitionMode.FadingIn
			|| Transition == TransitionMode.StartFadingOut || Transition == TransitionMode.FadingOut
			|| Transition == TransitionMode.StartSlidingIn || Transition == TransitionMode.SlidingIn;

		internal float Alpha => Transition == TransitionMode.FadingIn || Transition == TransitionMode.FadingOut ? progress
			: Transition == TransitionMode.StartFadingIn ? 0 : 1;

		internal float SlideOffset => Transition == TransitionMode.SlidingIn ? (1 - progress) * DrawMode.BaseHeight
			: Transition == TransitionMode.StartSlidingIn ? DrawMode.BaseHeight : 0;

		protected void InitializeDrawMode(DrawMode mode, params GameButton[] buttons)
		{
			mode.Buttons = buttons;
			DrawMode = mode;
			buttonHover = new bool[buttons.Length];
		}

		/// <summary>The assets load when the component is first shown.</summary>
		protected void RegisterDemandAssets(params string[] assetNames)
		{
			demandAssets.AddRange(assetNames);
		}

		/// <summary>The child is initialized now and is updated, drawn and resized with this component.</summary>
		protected void RegisterChild(SaladGameComponent child)
		{
			child.Parent = this;
			Children.Add(child);
			child.Initialize();
		}

		/// <summary>Called when the window or the DrawMode's padding changes.</summary>
		public virtual void OnResize()
		{
		}

		public virtual void ButtonSelected(int buttonIndex)
		{
		}

		protected virtual GameButtonState GetButtonState(int buttonIndex)
		{
			return GameButtonState.ClickableNormal;
		}

		internal virtual void OnBackButton()
		{
		}

		protected override void OnVisibleChanged(object sender, EventArgs args)
		{
			if (Visible)
			{
				foreach (var asset in demandAssets)
					AssetHelper.Load(asset);
				demandAssets.Clear();
			}
			base.OnVisibleChanged(sender, args);
		}

		public virtual void ChildPopIn() => Show(TransitionMode.PoppedInNoFade);
		public virtual void ChildFadeIn() => Show(TransitionMode.StartFadingIn);
		public virtual void ChildSlideIn() => Show(TransitionMode.StartSlidingIn);

		public virtual void ChildPopOut()
		{
			Transition = TransitionMode.None;
			Visible = Enabled = false;
			if (Parent != null && Parent.ActiveChild == this)
				Parent.ActiveChild = null;
		}

		void Show(TransitionMode mode)
		{
			Transition = mode;
			progress = mode == TransitionMode.PoppedInNoFade ? 1 : 0;
			Visible = Enabled = true;
			if (Parent != null)
				Parent.ActiveChild = this;
		}

		/// <summary>Fades the component out; it hides itself at the end.</summary>
		internal void FadeOut()
		{
			Transition = TransitionMode.StartFadingOut;
		}

		/// <summary>Moves a fade or slide on; SaladGame calls it every frame before Update.</summary>
		internal void StepTransition(float seconds)
		{
			float step = seconds / TransitionSeconds;
			switch (Transition)
			{
				case TransitionMode.StartFadingIn: Transition = TransitionMode.FadingIn; break;
				case TransitionMode.StartSlidingIn: Transition = TransitionMode.SlidingIn; break;
				case TransitionMode.StartFadingOut: Transition = TransitionMode.FadingOut; break;
				case TransitionMode.FadingIn:
				case TransitionMode.SlidingIn:
					progress = Math.Min(1, progress + step);
					if (progress == 1)
						Transition = Transition == TransitionMode.FadingIn ? TransitionMode.FadedIn : TransitionMode.SlidIn;
					break;
				case TransitionMode.FadingOut:
					progress = Math.Max(0, progress - step);
					if (progress == 0)
						ChildPopOut();
					break;
			}
		}

		/// <summary>The current touches (a mouse button held counts as one), in DrawMode units.</summary>
		protected TouchCollection GetTrueTouchState()
		{
			var touches = new List<TouchLocation>();
			foreach (var touch in game.Touches)
				touches.Add(new TouchLocation(touch.Id, touch.State, DrawMode.ToBase(touch.Position)));
			return new TouchCollection(touches.ToArray());
		}

		/// <summary>Handles the touches and the back key while this component has the input.</summary>
		public override void Update(GameTime gameTime)
		{
			Array.Clear(buttonHover, 0, buttonHover.Length);
			if (!Visible || !Enabled || IsTransitioning || ActiveChild != null)
			{
				pressedButton = -1;
				return;
			}
			HandleTouches(GetTrueTouchState());
			if (keyboardButtonsEnabled && game.TakeBackPress())
				OnBackButton();
		}

		/// <summary>A button is selected when the touch that went down on it is released on it.</summary>
		void HandleTouches(TouchCollection touches)
		{
			foreach (var touch in touches)
			{
				int button = HitTest(touch.Position);
				if (touch.State == TouchLocationState.Pressed)
				{
					pressedTouchId = touch.Id;
					pressedButton = button;
				}
				if (touch.State == TouchLocationState.Released)
				{
					if (touch.Id != pressedTouchId)
						continue;
					int pressed = pressedButton;
					pressedButton = -1;
					if (button >= 0 && button == pressed)
					{
						if (DrawMode.Buttons[button].PlaySound != null)
							game.SoundsEngine.PlaySoundEffect(DrawMode.Buttons[button].PlaySound);
						ButtonSelected(button);
					}
				}
				else if (button >= 0)
					buttonHover[button] = true;
			}
		}

		/// <summary>The index of the clickable button at the point, the one drawn last where they overlap; -1 for none.</summary>
		int HitTest(Vector2 point)
		{
			for (int i = DrawMode.Buttons.Length - 1; i >= 0; i--)
			{
				var state = GetButtonState(i);
				bool clickable = state == GameButtonState.ClickableNormal || state == GameButtonState.ClickableGrey
					|| state == GameButtonState.ClickableHighlighted || state == GameButtonState.ClickableInvisible;
				if (clickable && DrawMode.Buttons[i].Contains(point))
					return i;
			}
			return -1;
		}

		/// <summary>
		/// Draws every button in its state's look: normal, grey or highlighted (larger), smaller while
		/// pressed, none when invisible; the caption goes in the text rectangle, or centred.
		/// </summary>
		protected void DrawAllButtons()
		{
			for (int i = 0; i < DrawMode.Buttons.Length; i++)
			{
				var state = GetButtonState(i);
				if (state == GameButtonState.ClickableInvisible || state == GameButtonState.NonClickableInvisible)
					continue;
				var button = DrawMode.Buttons[i];
				bool grey = state == GameButtonState.ClickableGrey || state == GameButtonState.NonClickableGrey;
				bool highlighted = state == GameButtonState.ClickableHighlighted || state == GameButtonState.NonClickableHighlighted;
				float look = highlighted ? 1.1f : buttonHover[i] ? 0.95f : 1f;
				Color tint = grey ? Color.Gray : Color.White;

				var texture = AssetHelper.GetTexture(button.ButtonTex);
				batch.Draw(button.ButtonTex, button.Center, button.Scale * look, tint);

				if (string.IsNullOrEmpty(button.Caption) || button.Font == null)
					continue;
				var size = new Vector2(texture.Width, texture.Height);
				Rectangle area;
				if (button.TextRectangle.HasValue)
				{
					area = button.TextRectangle.Value;
					area.Offset(button.Center - size / 2);
				}
				else
				{
					var scaled = size * button.Scale;
					area = new Rectangle((int)(button.Center.X - scaled.X / 2), (int)(button.Center.Y - scaled.Y / 2), (int)scaled.X, (int)scaled.Y);
				}
				batch.DrawWrappedString(button.Caption, area, FontMode.Center, VerticalAlign.Center, grey ? Color.Lerp(button.Color, Color.Black, 0.5f) : button.Color, false,
					AssetHelper.GetBMFont(button.Font));
			}
		}
	}
}
