/*
 * Lets managed code hold a Java LoadAdCallback object and call it, and lets Java call back into a
 * managed implementation. Each Java method has two paths. A static n_ method, reached from Java
 * through a cached delegate, resolves the managed peer and forwards the arguments. A public method
 * converts managed arguments to JNI values, invokes the Java method by its cached method ID and
 * then releases the local references it created.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Android.Content;

namespace Com.Vungle.Warren {

	[global::Android.Runtime.Register ("com/vungle/warren/LoadAdCallback", DoNotGenerateAcw=true)]
	internal class ILoadAdCallbackInvoker : global::Android.Runtime.InterfaceInvoker, ILoadAdCallback {

		static readonly JniPeerMembers _members = new JniPeerMembers ("com/vungle/warren/LoadAdCallback", typeof (ILoadAdCallbackInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

		public ILoadAdCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer, _members)
		{
		}

		static Delegate cb_onAdLoad;
		/// <summary>
		/// The name of this getter matches the one named in ILoadAdCallback's Register attribute
		/// for onAdLoad, so renaming it breaks Java-to-managed dispatch; the delegate is built once
		/// and then reused.
		/// </summary>
		static Delegate GetOnAdLoad_Ljava_lang_String_Handler () => cb_onAdLoad ??= JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_onAdLoad);

		static void n_onAdLoad (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// DoNotTransfer leaves the incoming references owned by Java, so this method deletes
			// none of them.
			ILoadAdCallback __this = global::Java.Lang.Object.GetObject<ILoadAdCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnAdLoad (p0);
		}

		IntPtr id_onAdLoad;
		public unsafe void OnAdLoad (string p0)
		{
			// The method ID is looked up on the first call and then kept for this instance; zero
			// means it has not been resolved yet.
			if (id_onAdLoad == IntPtr.Zero)
				id_onAdLoad = JNIEnv.GetMethodID (class_ref, "onAdLoad", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod (Handle, id_onAdLoad, __args);
			// NewString created a local reference that must be freed here, or repeated calls from
			// a long-lived native thread would pile up local references.
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate cb_onError;
		static Delegate GetOnError_Ljava_lang_String_Ljava_lang_Throwable_Handler () => cb_onError ??= JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_onError);

		static void n_onError (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			ILoadAdCallback __this = global::Java.Lang.Object.GetObject<ILoadAdCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			Java.Lang.Throwable p1 = global::Java.Lang.Object.GetObject<Java.Lang.Throwable> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnError (p0, p1);
		}

		IntPtr id_onError;
		public unsafe void OnError (string p0, Java.Lang.Throwable p1)
		{
			if (id_onError == IntPtr.Zero)
				id_onError = JNIEnv.GetMethodID (class_ref, "onError", "(Ljava/lang/String;Ljava/lang/Throwable;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The throwable becomes a local handle for the duration of the call and is deleted
			// afterwards along with the string.
			IntPtr native_p1 = JNIEnv.ToLocalJniHandle (p1);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			JNIEnv.CallVoidMethod (Handle, id_onError, __args);
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
		}
	}
}
