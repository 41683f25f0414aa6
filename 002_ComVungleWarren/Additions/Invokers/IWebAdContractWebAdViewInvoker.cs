/*
 * Wraps a Java WebAdContract.WebAdView and adds setVisibility and updateWindow to what its base
 * view invoker supplies. Both methods take one boolean. They go out through a cached method ID and
 * come in from Java through static n_ handlers that resolve the managed peer.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Com.Vungle.Warren.UI.Contract;

namespace Com.Vungle.Warren.UI.Contract {

	[global::Android.Runtime.Register ("com/vungle/warren/ui/contract/WebAdContract$WebAdView", DoNotGenerateAcw=true)]
	internal class IWebAdContractWebAdViewInvoker : Com.Vungle.Warren.UI.Contract.IAdContractAdViewInvoker, IWebAdContractWebAdView {

		static readonly JniPeerMembers _members = new JniPeerMembers ("com/vungle/warren/ui/contract/WebAdContract$WebAdView", typeof (IWebAdContractWebAdViewInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

		/// <summary>
		/// Hands this type's _members to the base invoker so method lookups target the WebAdView
		/// Java type.
		/// </summary>
		public IWebAdContractWebAdViewInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer, _members)
		{
		}

		static Delegate cb_setVisibility;
		static Delegate GetSetVisibility_ZHandler () => cb_setVisibility ??= JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_setVisibility);

		static void n_setVisibility (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			IWebAdContractWebAdView __this = global::Java.Lang.Object.GetObject<IWebAdContractWebAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetVisibility (p0);
		}

		IntPtr id_setVisibility;
		public unsafe void SetVisibility (bool p0)
		{
			if (id_setVisibility == IntPtr.Zero)
				id_setVisibility = JNIEnv.GetMethodID (class_ref, "setVisibility", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_setVisibility, __args);
		}

		static Delegate cb_updateWindow;
		/// <summary>
		/// This has its own delegate cache, separate from setVisibility's even though the shape is
		/// the same, because each getter serves one Java method.
		/// </summary>
		static Delegate GetUpdateWindow_ZHandler () => cb_updateWindow ??= JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_updateWindow);

		static void n_updateWindow (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			IWebAdContractWebAdView __this = global::Java.Lang.Object.GetObject<IWebAdContractWebAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.UpdateWindow (p0);
		}

		IntPtr id_updateWindow;
		public unsafe void UpdateWindow (bool p0)
		{
			// As with setVisibility, the ID is cached on first use, and the call passes one
			// boolean slot with nothing to free.
			if (id_updateWindow == IntPtr.Zero)
				id_updateWindow = JNIEnv.GetMethodID (class_ref, "updateWindow", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_updateWindow, __args);
		}
	}
}
