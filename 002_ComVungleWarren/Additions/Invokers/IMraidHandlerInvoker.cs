/*
 * Wraps a Java MraidHandler reference for managed use; it declares only constructors, so managed
 * code can hold the Java object and pass it on as an IMraidHandler.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace JavascriptBridge {

	[global::Android.Runtime.Register ("com/vungle/warren/ui/JavascriptBridge$MraidHandler", DoNotGenerateAcw=true)]
	internal class IMraidHandlerInvoker : global::Android.Runtime.InterfaceInvoker, IMraidHandler {

		static readonly JniPeerMembers _members = new JniPeerMembers ("com/vungle/warren/ui/JavascriptBridge$MraidHandler", typeof (IMraidHandlerInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

		public IMraidHandlerInvoker (IntPtr handle, JniHandleOwnership transfer) : this (handle, transfer, _members)
		{
		}

		/// <summary>
		/// The protected constructor lets a derived invoker pass its own JniPeerMembers instead of
		/// this type's.
		/// </summary>
		protected IMraidHandlerInvoker (IntPtr handle, JniHandleOwnership transfer, JniPeerMembers members) : base (handle, transfer, members)
		{
		}
	}
}
