/*
 * Wraps a Java initialization callback so managed code can invoke it, and lets Java invoke a
 * managed implementation of the same callback. Three notifications are mapped: success with no
 * data, an error carrying a Java Throwable, and an auto-cached ad reported with a string. Each
 * managed call resolves its JNI method ID on first use and releases any argument reference after
 * the call.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Android.Content;

namespace Com.Vungle.Warren {

	[global::Android.Runtime.Register ("com/vungle/warren/InitCallback", DoNotGenerateAcw=true)]
	internal class IInitCallbackInvoker : global::Android.Runtime.InterfaceInvoker, IInitCallback {

		static readonly JniPeerMembers _members = new JniPeerMembers ("com/vungle/warren/InitCallback", typeof (IInitCallbackInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

		public IInitCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer, _members)
		{
		}

		static Delegate cb_onAutoCacheAdAvailable;
		static Delegate GetOnAutoCacheAdAvailable_Ljava_lang_String_Handler () => cb_onAutoCacheAdAvailable ??= JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_onAutoCacheAdAvailable);

		static void n_onAutoCacheAdAvailable (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IInitCallback __this = global::Java.Lang.Object.GetObject<IInitCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The string arrives as a JNI reference owned by the Java caller and is turned into a
			// managed string before being forwarded.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnAutoCacheAdAvailable (p0);
		}

		IntPtr id_onAutoCacheAdAvailable;
		public unsafe void OnAutoCacheAdAvailable (string p0)
		{
			if (id_onAutoCacheAdAvailable == IntPtr.Zero)
				id_onAutoCacheAdAvailable = JNIEnv.GetMethodID (class_ref, "onAutoCacheAdAvailable", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod (Handle, id_onAutoCacheAdAvailable, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate cb_onError;
		static Delegate GetOnError_Ljava_lang_Throwable_Handler () => cb_onError ??= JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_onError);

		static void n_onError (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IInitCallback __this = global::Java.Lang.Object.GetObject<IInitCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The error is wrapped as a Java.Lang.Throwable rather than turned into a managed
			// exception, so the implementation receives the Java error object itself.
			Java.Lang.Throwable p0 = global::Java.Lang.Object.GetObject<Java.Lang.Throwable> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnError (p0);
		}

		IntPtr id_onError;
		public unsafe void OnError (Java.Lang.Throwable p0)
		{
			if (id_onError == IntPtr.Zero)
				id_onError = JNIEnv.GetMethodID (class_ref, "onError", "(Ljava/lang/Throwable;)V");
			// The Throwable is passed as a local reference for the call and deleted afterwards;
			// the Java object it points to is not affected.
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod (Handle, id_onError, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate cb_onSuccess;
		static Delegate GetOnSuccessHandler () => cb_onSuccess ??= JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_onSuccess);

		static void n_onSuccess (IntPtr jnienv, IntPtr native__this)
		{
			IInitCallback __this = global::Java.Lang.Object.GetObject<IInitCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnSuccess ();
		}

		IntPtr id_onSuccess;
		public unsafe void OnSuccess ()
		{
			if (id_onSuccess == IntPtr.Zero)
				id_onSuccess = JNIEnv.GetMethodID (class_ref, "onSuccess", "()V");
			// With no arguments, the call needs only the cached ID and the Java receiver.
			JNIEnv.CallVoidMethod (Handle, id_onSuccess);
		}
	}
}
