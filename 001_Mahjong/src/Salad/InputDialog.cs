using System;

namespace Salad
{
	/// <summary>
	/// A native dialog that asks the player for lines of text. OnAccepted and OnRejected come from
	/// the positive and the negative button, on the platform's UI thread.
	/// </summary>
	public abstract class InputDialog
	{
		public abstract string Title { set; }
		public abstract string PositiveButtonLabel { set; }
		public abstract string NegativeButtonLabel { set; }
		public abstract bool Visible { get; }

		public event EventHandler OnAccepted;
		public event EventHandler OnRejected;

		protected void Accepted() => OnAccepted?.Invoke(this, EventArgs.Empty);
		protected void Rejected() => OnRejected?.Invoke(this, EventArgs.Empty);

		/// <summary>Adds a text field with the hint; fields are numbered from 0 in the order added.</summary>
		public abstract void AddPlainInput(string hint);
		public abstract string GetInputValue(int index);
		public abstract void Show();
		public abstract void Hide();
	}
}
