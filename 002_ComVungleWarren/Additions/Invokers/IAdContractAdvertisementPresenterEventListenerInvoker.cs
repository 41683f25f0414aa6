/*
 * Lets managed code call a Java event listener for ad presenter events, and lets Java call a
 * managed implementation of it, through onError and onNext. Outgoing calls resolve and cache a
 * method ID on first use, convert their arguments to local references, make the call and then
 * delete the references. Incoming static n_ functions convert Java arguments to managed ones and
 * forward them. Handler delegates are built once and kept in static fields.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Com.Vungle.Warren.UI.Contract;

namespace Com.Vungle.Warren.UI.Contract {

	[global::Android.Runtime.Register ("com/vungle/warren/ui/contract/AdContract$AdvertisementPresenter$EventListener", DoNotGenerateAcw=true)]
	internal class IAdContractAdvertisementPresenterEventListenerInvoker : global::Android.Runtime.InterfaceInvoker, IAdContractAdvertisementPresenterEventListener {

		static readonly JniPeerMembers _members = new JniPeerMembers ("com/vungle/warren/ui/contract/AdContract$AdvertisementPresenter$EventListener", typeof (IAdContractAdvertisementPresenterEventListenerInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

		/// <summary>
		/// Only a public constructor is declared, and it passes this type's peer members straight
		/// to the base.
		/// </summary>
		public IAdContractAdvertisementPresenterEventListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer, _members)
		{
		}

		static Delegate cb_onError;
		/// <summary>
		/// The delegate is built on the first request and then reused for every later callback.
		/// </summary>
		static Delegate GetOnError_Ljava_lang_Throwable_Ljava_lang_String_Handler () => cb_onError ??= JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_onError);

		static void n_onError (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			IAdContractAdvertisementPresenterEventListener __this = global::Java.Lang.Object.GetObject<IAdContractAdvertisementPresenterEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Throwable is wrapped as a managed Java.Lang.Throwable without taking over its
			// reference.
			Java.Lang.Throwable p0 = global::Java.Lang.Object.GetObject<Java.Lang.Throwable> (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnError (p0, p1);
		}

		IntPtr id_onError;
		public unsafe void OnError (Java.Lang.Throwable p0, string p1)
		{
			// The lookup runs once per instance, and IntPtr.Zero marks the ID as not yet found.
			if (id_onError == IntPtr.Zero)
				id_onError = JNIEnv.GetMethodID (class_ref, "onError", "(Ljava/lang/Throwable;Ljava/lang/String;)V");
			// The Throwable and the string become two local references, placed in signature order:
			// the Throwable first, then the string.
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			JNIEnv.CallVoidMethod (Handle, id_onError, __args);
			// Both references are released after the call returns.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
		}

		static Delegate cb_onNext;
		static Delegate GetOnNext_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler () => cb_onNext ??= JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_onNext);

		/// <summary>
		/// The three string arguments, in the order p0, p1, p2, match the signature's three
		/// strings.
		/// </summary>
		static void n_onNext (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			IAdContractAdvertisementPresenterEventListener __this = global::Java.Lang.Object.GetObject<IAdContractAdvertisementPresenterEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.OnNext (p0, p1, p2);
		}

		IntPtr id_onNext;
		public unsafe void OnNext (string p0, string p1, string p2)
		{
			if (id_onNext == IntPtr.Zero)
				id_onNext = JNIEnv.GetMethodID (class_ref, "onNext", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			// Three stack slots, one per string, in the order the strings appear in the onNext
			// signature.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			__args [2] = new JValue (native_p2);
			JNIEnv.CallVoidMethod (Handle, id_onNext, __args);
			// The three local references are released only once CallVoidMethod returns.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			JNIEnv.DeleteLocalRef (native_p2);
		}
	}
}
