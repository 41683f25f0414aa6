// Stand-in of Android's WebView (and the layout it derives from): it keeps the page it was asked to load.
using Android.Content;
using Android.Runtime;

namespace Android.Widget
{
	[Register("android/widget/AbsoluteLayout", DoNotGenerateAcw = true)]
	public class AbsoluteLayout : Android.Views.View
	{
		public AbsoluteLayout(Context context) { Context = context; }
		public Context Context { get; }
	}
}

namespace Android.Webkit
{
	[Register("android/webkit/WebView", DoNotGenerateAcw = true)]
	public class WebView : Android.Widget.AbsoluteLayout
	{
		public WebView(Context context) : base(context) { }
		public string Url { get; private set; }
		public void LoadUrl(string url) => Url = url;
	}
}

namespace Android.Content
{
	[Register("android/content/DialogInterface$OnClickListener", "", "")]
	public interface IDialogInterfaceOnClickListener : IJavaObject
	{
	}
}
