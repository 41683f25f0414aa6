using System;
using Android.Runtime;

// The presenter contract imports this namespace (using JavascriptBridge;) for the nested Java interface
// com.vungle.warren.ui.JavascriptBridge.MraidHandler.
namespace JavascriptBridge
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.vungle.warren.ui']/interface[@name='JavascriptBridge.MraidHandler']"
	[Register("com/vungle/warren/ui/JavascriptBridge$MraidHandler", "", "JavascriptBridge.IMraidHandlerInvoker")]
	public partial interface IMraidHandler : IJavaObject, IDisposable
	{
	}
}
