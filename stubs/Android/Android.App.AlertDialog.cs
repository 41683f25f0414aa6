// Stand-in of Android's AlertDialog (Android.App) and the LinearLayout it may hold (Android.Widget):
// the host prints a dialog when it is shown.
using System;
using Android.Content;
using Android.Views;

namespace Android.App
{
	public class AlertDialog : Java.Lang.Object
	{
		public class Builder : Java.Lang.Object
		{
			string title, positiveText;

			public Builder(Context context) { }

			public Builder SetCancelable(bool cancelable) => this;
			public Builder SetTitle(string title) { this.title = title; return this; }
			public Builder SetView(View view) => this;
			public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { positiveText = text; return this; }

			public AlertDialog Show()
			{
				Console.WriteLine($"[host] dialog: {title} [{positiveText}]");
				return new AlertDialog();
			}
		}
	}
}

namespace Android.Content
{
	public class DialogClickEventArgs : EventArgs
	{
	}
}

namespace Android.Widget
{
	public enum Orientation { Horizontal = 0, Vertical = 1 }

	public class LinearLayout : View
	{
		public LinearLayout(Context context) { }
		public Orientation Orientation { get; set; }
	}
}
