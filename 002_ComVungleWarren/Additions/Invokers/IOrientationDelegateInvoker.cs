/*
 * Wraps a Java OrientationDelegate so managed code can call its single setOrientation method, and
 * forwards Java calls on it to a managed implementation.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Com.Vungle.Warren.UI;

namespace Com.Vungle.Warren.UI {

	[global::Android.Runtime.Register ("com/vungle/warren/ui/OrientationDelegate", DoNotGenerateAcw=true)]
	internal class IOrientationDelegateInvoker : global::Android.Runtime.InterfaceInvoker, IOrientationDelegate {

		static readonly JniPeerMembers _members = new JniPeerMembers ("com/vungle/warren/ui/OrientationDelegate", typeof (IOrientationDelegateInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

		public IOrientationDelegateInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer, _members)
		{
		}

		static Delegate cb_setOrientation;
		static Delegate GetSetOrientation_IHandler () => cb_setOrientation ??= JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_setOrientation);

		/// <summary>
		/// The int arrives as a JNI primitive, so only the target peer needs resolving and nothing
		/// needs releasing.
		/// </summary>
		static void n_setOrientation (IntPtr jnienv, IntPtr native__this, int p0)
		{
			IOrientationDelegate __this = global::Java.Lang.Object.GetObject<IOrientationDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetOrientation (p0);
		}

		IntPtr id_setOrientation;
		public unsafe void SetOrientation (int p0)
		{
			if (id_setOrientation == IntPtr.Zero)
				id_setOrientation = JNIEnv.GetMethodID (class_ref, "setOrientation", "(I)V");
			// The int goes into a one-slot JValue array; since no references are created, there is
			// nothing to delete after the call.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_setOrientation, __args);
		}
	}
}
