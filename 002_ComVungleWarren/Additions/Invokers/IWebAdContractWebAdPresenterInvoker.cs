/*
 * Wraps a Java WebAdContract.WebAdPresenter. It inherits the members of its base presenter invoker
 * and adds setAdVisibility, which can be called from managed code or from Java through the n_
 * handler.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Com.Vungle.Warren.UI.Contract;

namespace Com.Vungle.Warren.UI.Contract {

	[global::Android.Runtime.Register ("com/vungle/warren/ui/contract/WebAdContract$WebAdPresenter", DoNotGenerateAcw=true)]
	internal class IWebAdContractWebAdPresenterInvoker : Com.Vungle.Warren.UI.Contract.IAdContractAdvertisementPresenterInvoker, IWebAdContractWebAdPresenter {

		static readonly JniPeerMembers _members = new JniPeerMembers ("com/vungle/warren/ui/contract/WebAdContract$WebAdPresenter", typeof (IWebAdContractWebAdPresenterInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

		/// <summary>
		/// Passing this type's _members to the base constructor makes method lookups use the
		/// WebAdPresenter Java type rather than the base interface's.
		/// </summary>
		public IWebAdContractWebAdPresenterInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer, _members)
		{
		}

		static Delegate cb_setAdVisibility;
		static Delegate GetSetAdVisibility_ZHandler () => cb_setAdVisibility ??= JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_setAdVisibility);

		static void n_setAdVisibility (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			IWebAdContractWebAdPresenter __this = global::Java.Lang.Object.GetObject<IWebAdContractWebAdPresenter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetAdVisibility (p0);
		}

		IntPtr id_setAdVisibility;
		public unsafe void SetAdVisibility (bool p0)
		{
			if (id_setAdVisibility == IntPtr.Zero)
				id_setAdVisibility = JNIEnv.GetMethodID (class_ref, "setAdVisibility", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// The boolean is a primitive, so the call leaves no local reference to release.
			JNIEnv.CallVoidMethod (Handle, id_setAdVisibility, __args);
		}
	}
}
