using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Salad;
using Wombat;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WombatUIHelpers
{
	/// <summary>
	/// Base of the cross-promotion carousel. Each time it is shown it fetches the promotions of the
	/// studio's service; their images show one at a time, the arrows page through them and the ad
	/// button opens the store page of the one shown. A promotion whose image cannot be read is
	/// invalidated. Until there are images, the smaller portrait layout (the buttons for no images)
	/// shows the loading text. The ad button's caption is drawn at the text size given for the layout;
	/// the other text sizes are not read, nor the background's scale (the derived class draws the background).
	/// </summary>
	public class AdCrossPromoDialogBase : SaladGameComponent
	{
		public enum ImageMode { Landscape, Portrait }

		/// <summary>The ad button is there only while images are shown.</summary>
		const int ARROW_LEFT = 0, ARROW_RIGHT = 1, CLOSE = 2, AD_BUTTON = 3;

		public class SelectionState
		{
			public int numItems;
			public int currentSelectedIndex;
		}

		protected Vector2 _dialogBackgroundTexturePosition;
		protected float _crossPromoImageWidthInPixels;
		protected ImageMode _imageMode;
		protected string _dialogBackgroundTextureCurrent;

		readonly DrawMode _landscapeDraw = new DrawMode(1050, 960);
		readonly DrawMode _portraitDraw = new DrawMode(600, 1080);
		readonly GameButton[] _buttons, _buttonsNoImages;
		readonly GameButton _adButtonLandscape, _adButtonPortrait;
		readonly Vector2 _imageOffsetLandscape, _imageOffsetPortrait;
		readonly float _imageWidthLandscape, _imageWidthPortrait;
		readonly string _bgTextureLandscape, _bgTexturePortrait;
		readonly string _adButtonFont, _homepageText, _loadingText;
		readonly float _adButtonTextMargin;
		readonly int _adButtonTextSizeLandscape, _adButtonTextSizePortrait;
		readonly bool _adButtonTextWrap;
		readonly Color _homepageTextColor, _visitedColor, _loadingTextColor;

		Task<List<PopupResult>> _fetch;
		readonly List<PopupResult> _promotions = new List<PopupResult>();
		readonly List<Texture2D> _images = new List<Texture2D>();
		/// <summary>The promotions whose store page the player opened from here.</summary>
		readonly HashSet<int> _visited = new HashSet<int>();
		int _current;

		public AdCrossPromoDialogBase(SaladGame game, GameButton arrowLeft, GameButton arrowRight, GameButton close,
			GameButton arrowLeftNoImages, GameButton arrowRightNoImages, GameButton closeNoImages,
			Vector2 imageOffsetLandscape, Vector2 imageOffsetPortrait, float imageWidthLandscape, float imageWidthPortrait,
			string bgTextureLandscape, string bgTexturePortrait, float bgScale,
			string adButtonTexture, string adButtonFont, float adButtonScale, float adButtonTextMargin, bool adButtonTextWrap,
			Vector2 adButtonPositionLandscape, int adButtonTextSizeLandscape, Vector2 adButtonPositionPortrait, int adButtonTextSizePortrait,
			string homepageText, Color homepageTextColor, int visitedTextSize, Color visitedColor,
			string loadingText, Color loadingTextColor, int loadingTextSize)
			: base(game)
		{
			_buttons = new[] { arrowLeft, arrowRight, close };
			_buttonsNoImages = new[] { arrowLeftNoImages, arrowRightNoImages, closeNoImages };
			_adButtonLandscape = new GameButton(adButtonPositionLandscape, adButtonTexture, null, null, null, false, "sounds/button", adButtonScale);
			_adButtonPortrait = new GameButton(adButtonPositionPortrait, adButtonTexture, null, null, null, false, "sounds/button", adButtonScale);
			_imageOffsetLandscape = imageOffsetLandscape;
			_imageOffsetPortrait = imageOffsetPortrait;
			_imageWidthLandscape = imageWidthLandscape;
			_imageWidthPortrait = imageWidthPortrait;
			_bgTextureLandscape = bgTextureLandscape;
			_bgTexturePortrait = bgTexturePortrait;
			_adButtonFont = adButtonFont;
			_adButtonTextMargin = adButtonTextMargin;
			_adButtonTextWrap = adButtonTextWrap;
			_adButtonTextSizeLandscape = adButtonTextSizeLandscape;
			_adButtonTextSizePortrait = adButtonTextSizePortrait;
			_homepageText = homepageText;
			_homepageTextColor = homepageTextColor;
			_visitedColor = visitedColor;
			_loadingText = loadingText;
			_loadingTextColor = loadingTextColor;
		}

		public virtual void InitializePromo()
		{ }

		public virtual void UpdatePromo(GameTime gameTime)
		{ }

		public virtual void PreDrawPromo(bool areAdImagesShown, GameTime gameTime)
		{ }

		public virtual void PostDrawPromo(bool areAdImagesShown, GameTime gameTime)
		{ }

		public sealed override void Initialize()
		{
			base.Initialize();
			InitializePromo();
			SetLayout();
		}

		/// <summary>Landscape with images on a landscape screen, else portrait; the canvas, buttons and sizes follow.</summary>
		void SetLayout()
		{
			bool images = _images.Count > 0;
			_imageMode = images && game.GraphicsDevice.Viewport.AspectRatio >= 1 ? ImageMode.Landscape : ImageMode.Portrait;
			bool landscape = _imageMode == ImageMode.Landscape;
			var mode = landscape ? _landscapeDraw : _portraitDraw;
			InitializeDrawMode(mode, images ? new[] { _buttons[0], _buttons[1], _buttons[2], landscape ? _adButtonLandscape : _adButtonPortrait } : _buttonsNoImages);
			game.SetupDrawMode(this);
			_dialogBackgroundTexturePosition = new Vector2(mode.BaseWidth, mode.BaseHeight) * 0.5f;
			_crossPromoImageWidthInPixels = landscape ? _imageWidthLandscape : _imageWidthPortrait;
			_dialogBackgroundTextureCurrent = landscape ? _bgTextureLandscape : _bgTexturePortrait;
		}

		/// <summary>Shown, it fetches the promotions again, off the game thread.</summary>
		protected override void OnVisibleChanged(object sender, EventArgs args)
		{
			base.OnVisibleChanged(sender, args);
			if (!Visible)
				return;
			foreach (var image in _images)
				image.Dispose();
			_images.Clear();
			_promotions.Clear();
			_current = 0;
			SetLayout();
			_fetch = Task.Run(WombatPopupLib.GetPromotions);
		}

		public sealed override void Update(GameTime gameTime)
		{
			if (_fetch != null && _fetch.IsCompleted)
			{
				foreach (var promotion in _fetch.Result)
				{
					try
					{
						_images.Add(Texture2D.FromStream(game.GraphicsDevice, new MemoryStream(promotion.imageBytes)));
						_promotions.Add(promotion);
					}
					catch (Exception)
					{
						WombatPopupLib.InvalidatePopupImage(promotion);
					}
				}
				_fetch = null;
				SetLayout();
			}

			base.Update(gameTime);
			UpdatePromo(gameTime);
		}

		public override void ButtonSelected(int button)
		{
			if (button == CLOSE)
				ChildPopOut();
			else if (_images.Count == 0)
				return;
			else if (button == ARROW_LEFT)
				_current = (_current + _images.Count - 1) % _images.Count;
			else if (button == ARROW_RIGHT)
				_current = (_current + 1) % _images.Count;
			else if (button == AD_BUTTON)
			{
				_visited.Add(_promotions[_current].id);
				WombatPopupLib.DoPopupClick(_promotions[_current]);
			}
		}

		internal override void OnBackButton()
		{
			ButtonSelected(CLOSE);
		}

		public SelectionState GetSelectionState()
		{
			return new SelectionState { numItems = _images.Count, currentSelectedIndex = _current };
		}

		public sealed override void Draw(GameTime gameTime)
		{
			bool shown = _images.Count > 0;
			PreDrawPromo(shown, gameTime);
			if (shown)
			{
				var image = _images[_current];
				var offset = _imageMode == ImageMode.Landscape ? _imageOffsetLandscape : _imageOffsetPortrait;
				batch.Draw(image, _dialogBackgroundTexturePosition + offset, null, Color.White, 0f, GetOrigin(image), _crossPromoImageWidthInPixels / image.Width, SpriteEffects.None, 0f);
			}
			PostDrawPromo(shown, gameTime);
			DrawAllButtons();

			var font = AssetHelper.GetBMFont(_adButtonFont);
			if (shown)
			{
				// The ad button's caption, inside its margin, at the layout's text size, in the visited colour once its store page was opened.
				var adButton = DrawMode.Buttons[AD_BUTTON];
				var texture = AssetHelper.GetTexture(adButton.ButtonTex);
				var size = new Vector2(texture.Width, texture.Height) * adButton.Scale * (1 - _adButtonTextMargin);
				var color = _visited.Contains(_promotions[_current].id) ? _visitedColor : _homepageTextColor;
				var textSize = _imageMode == ImageMode.Landscape ? _adButtonTextSizeLandscape : _adButtonTextSizePortrait;
				batch.DrawWrappedString(_homepageText, new Rectangle((int)(adButton.Center.X - size.X / 2), (int)(adButton.Center.Y - size.Y / 2), (int)size.X, (int)size.Y),
					FontMode.Center, VerticalAlign.Center, color, _adButtonTextWrap, (float)textSize / font.Size, font);
			}
			else if (_fetch != null)
			{
				batch.DrawWrappedString(_loadingText, new Rectangle((int)(_dialogBackgroundTexturePosition.X - _crossPromoImageWidthInPixels / 2), (int)_dialogBackgroundTexturePosition.Y - 50, (int)_crossPromoImageWidthInPixels, 100),
					FontMode.Center, VerticalAlign.Center, _loadingTextColor, true, font);
			}
		}

		public static Vector2 GetOrigin(Texture2D tex)
		{
			return AdPopupDialogBase.GetOrigin(tex);
		}
	}
}
