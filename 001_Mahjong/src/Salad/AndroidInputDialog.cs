using System.Collections.Generic;
using Android.App;
using Android.Widget;

namespace Salad
{
	/// <summary>InputDialog as an Android AlertDialog holding one EditText per input.</summary>
	public class AndroidInputDialog : InputDialog
	{
		readonly Activity activity;
		readonly List<EditText> inputs = new List<EditText>();
		string title, positive, negative;
		AlertDialog dialog;

		public AndroidInputDialog(Activity activity)
		{
			this.activity = activity;
		}

		public override string Title { set => title = value; }
		public override string PositiveButtonLabel { set => positive = value; }
		public override string NegativeButtonLabel { set => negative = value; }
		public override bool Visible => dialog != null && dialog.IsShowing;

		public override void AddPlainInput(string hint)
		{
			inputs.Add(new EditText(activity) { Hint = hint });
		}

		public override string GetInputValue(int index) => inputs[index].Text;

		/// <summary>The first show builds the dialog; later shows show the same dialog again, as a view is in one layout at most.</summary>
		public override void Show()
		{
			activity.RunOnUiThread(() =>
			{
				if (dialog == null)
				{
					var layout = new LinearLayout(activity) { Orientation = Orientation.Vertical };
					foreach (var input in inputs)
						layout.AddView(input);
					dialog = new AlertDialog.Builder(activity)
						.SetTitle(title)
						.SetView(layout)
						.SetPositiveButton(positive, (s, e) => Accepted())
						.SetNegativeButton(negative, (s, e) => Rejected())
						.Create();
				}
				dialog.Show();
			});
		}

		public override void Hide()
		{
			activity.RunOnUiThread(() => dialog?.Dismiss());
		}
	}
}
