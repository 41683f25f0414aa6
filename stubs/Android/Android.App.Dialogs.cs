// Stand-in of Android's dialogs and the widgets put in them: AlertDialog with its Builder, EditText,
// Button and LinearLayout. A shown dialog is listed in Android.Emulation.DialogWindows (and printed),
// where a run or a test finds it, types into it and presses its buttons as the player would.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Emulation;
using Android.Views;
using Android.Widget;

namespace Android.Emulation
{
	public static class DialogWindows
	{
		static readonly List<Android.App.Dialog> showing = new List<Android.App.Dialog>();

		/// <summary>The dialogs on screen now, the last shown on top.</summary>
		public static IReadOnlyList<Android.App.Dialog> Showing { get { lock (showing) return showing.ToArray(); } }

		internal static void Add(Android.App.Dialog dialog) { lock (showing) showing.Add(dialog); }
		internal static void Remove(Android.App.Dialog dialog) { lock (showing) showing.Remove(dialog); }

		/// <summary>The user types the text into the dialog's first text field.</summary>
		public static void EnterText(Android.App.AlertDialog dialog, string text)
		{
			((Android.Widget.LinearLayout)dialog.View).Children.OfType<Android.Widget.EditText>().First().Text = text;
		}
	}
}

namespace Android.Content
{
	public enum DialogButtonType { Positive = -1, Negative = -2, Neutral = -3 }

	public class DialogClickEventArgs : EventArgs
	{
		public DialogClickEventArgs(int which) { Which = which; }
		public int Which { get; }
	}
}

namespace Android.App
{
	public class Dialog : Java.Lang.Object
	{
		public bool IsShowing { get; private set; }

		public void Show()
		{
			if (IsShowing)
				return;
			IsShowing = true;
			DialogWindows.Add(this);
			Console.WriteLine($"[host] dialog shown: {this}");
		}

		public void Dismiss()
		{
			if (!IsShowing)
				return;
			IsShowing = false;
			DialogWindows.Remove(this);
			Console.WriteLine($"[host] dialog dismissed: {this}");
		}
	}

	public class AlertDialog : Dialog
	{
		string title;
		View view;
		readonly Dictionary<int, Button> buttons = new Dictionary<int, Button>();

		internal View View => view;

		public Button GetButton(int whichButton) => buttons.TryGetValue(whichButton, out var b) ? b : null;

		public override string ToString() => "AlertDialog { " + title + string.Concat(buttons.Values.Select(b => " [" + b.Text + "]")) + " }";

		public class Builder : Java.Lang.Object
		{
			readonly AlertDialog dialog = new AlertDialog();
			readonly Context context;

			public Builder(Context context) { this.context = context; }

			public Builder SetTitle(string title) { dialog.title = title; return this; }
			public Builder SetView(View view) { dialog.view = view; return this; }
			public Builder SetCancelable(bool cancelable) => this;
			public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => SetButton(DialogButtonType.Positive, text, handler);
			public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => SetButton(DialogButtonType.Negative, text, handler);

			/// <summary>A button press calls the handler, then dismisses the dialog, as Android does.</summary>
			Builder SetButton(DialogButtonType which, string text, EventHandler<DialogClickEventArgs> handler)
			{
				dialog.buttons[(int)which] = new Button(context)
				{
					Text = text,
					Click = () =>
					{
						handler?.Invoke(dialog, new DialogClickEventArgs((int)which));
						dialog.Dismiss();
					}
				};
				return this;
			}

			public AlertDialog Create() => dialog;

			public AlertDialog Show()
			{
				dialog.Show();
				return dialog;
			}
		}
	}
}

namespace Android.Widget
{
	public enum Orientation { Horizontal = 0, Vertical = 1 }

	public class TextView : View
	{
		public TextView(Context context) { }
		public string Text { get; set; } = "";
		public string Hint { get; set; }
	}

	public class EditText : TextView
	{
		public EditText(Context context) : base(context) { }
	}

	public class Button : TextView
	{
		public Button(Context context) : base(context) { }
		internal Action Click;
		public bool PerformClick()
		{
			Click?.Invoke();
			return Click != null;
		}
	}

	public class LinearLayout : View
	{
		readonly List<View> children = new List<View>();
		public LinearLayout(Context context) { }
		public Orientation Orientation { get; set; }
		internal IReadOnlyList<View> Children => children;

		/// <summary>Adds the child; a child that already has a parent is refused, as Android does.</summary>
		public void AddView(View child)
		{
			if (child.Parent != null)
				throw new Java.Lang.IllegalStateException("The specified child already has a parent.");
			child.Parent = this;
			children.Add(child);
		}
	}
}
