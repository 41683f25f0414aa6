/*
 * Groups events into nested classes, each holding the one shared instance and turning its
 * arguments into a category and a text for Send. Send passes that pair to Backend.
 */
using System;

namespace Salad
{
	/// <summary>
	/// The game's analytics events, by group. They go to the back end that the platform sets up
	/// (SaladAnalyticsAndroid.Initialize); until then they are dropped.
	/// </summary>
	public class SaladAnalytics
	{
		/// <summary>
		/// This is the only instance; the constructor is private, so every event group routes
		/// through this instance's Backend.
		/// </summary>
		public static SaladAnalytics Instance { get; } = new SaladAnalytics();

		/// <summary>Receives each event as a category and a text.</summary>
		public Action<string, string> Backend { get; set; }

		public CustomEvents Custom { get; }
		public DialogEvents Dialog { get; }
		public ReviewEvents Review { get; }
		public VideoAdEvents VideoAd { get; }
		public PopupEvents Popups { get; }

		SaladAnalytics()
		{
			Custom = new CustomEvents(this);
			Dialog = new DialogEvents(this);
			Review = new ReviewEvents(this);
			VideoAd = new VideoAdEvents(this);
			Popups = new PopupEvents(this);
		}

		/// <summary>
		/// With Backend null the event is discarded, so logging never throws before setup.
		/// </summary>
		void Send(string category, string text) => Backend?.Invoke(category, text);

		public class CustomEvents
		{
			readonly SaladAnalytics owner;
			internal CustomEvents(SaladAnalytics owner) { this.owner = owner; }
			/// <summary>
			/// LogCustomEvent("Win", 3, "Easy") sends category "Win" with text "3, Easy", and no
			/// args gives an empty text.
			/// </summary>
			public void LogCustomEvent(string name, params object[] args) => owner.Send(name, string.Join(", ", args));
		}

		public class DialogEvents
		{
			readonly SaladAnalytics owner;
			internal DialogEvents(SaladAnalytics owner) { this.owner = owner; }
			/// <summary>
			/// Visible is read at call time, so call this after the dialog's visibility has
			/// changed.
			/// </summary>
			public void OnDialogVisibilityChanged(SaladGameComponent dialog, string dialogName) => owner.Send("Dialog", dialogName + (dialog.Visible ? " shown" : " hidden"));
		}

		public class ReviewEvents
		{
			readonly SaladAnalytics owner;
			internal ReviewEvents(SaladAnalytics owner) { this.owner = owner; }
			public void ReviewGameDialogImpression(SaladGameComponent dialog) => owner.Send("Review", "impression");
			public void ReviewGameDialogClicked() => owner.Send("Review", "clicked");
		}

		public class VideoAdEvents
		{
			readonly SaladAnalytics owner;
			internal VideoAdEvents(SaladAnalytics owner) { this.owner = owner; }
			/// <summary>
			/// Mode "menu" and event "started" give the text "menu: started".
			/// </summary>
			public void OnVideoEvent(string mode, string videoEvent) => owner.Send("VideoAd", mode + ": " + videoEvent);
		}

		public class PopupEvents
		{
			readonly SaladAnalytics owner;
			internal PopupEvents(SaladAnalytics owner) { this.owner = owner; }
			/// <summary>
			/// Both methods join an action word, the market id and the popup id with spaces, under
			/// the category Popups.
			/// </summary>
			public void Click(string marketId, string popupId) => owner.Send("Popups", "click " + marketId + " " + popupId);
			public void Impressions(string marketId, string popupId) => owner.Send("Popups", "impression " + marketId + " " + popupId);
		}
	}
}
