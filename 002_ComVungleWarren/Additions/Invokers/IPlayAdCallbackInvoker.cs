/*
 * Bridges the Java PlayAdCallback in both directions: managed code calls onAdStart, onAdEnd and
 * onError on a Java object, and Java calls a managed implementation through the static n_
 * handlers. Every method takes a string first. On the outgoing path it is built as a Java string
 * and freed afterwards; on the incoming path it is read with DoNotTransfer. Method IDs are
 * resolved lazily on the first outgoing call and cached per instance.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Vungle.Warren {

	[global::Android.Runtime.Register ("com/vungle/warren/PlayAdCallback", DoNotGenerateAcw=true)]
	internal class IPlayAdCallbackInvoker : global::Android.Runtime.InterfaceInvoker, IPlayAdCallback {

		static readonly JniPeerMembers _members = new JniPeerMembers ("com/vungle/warren/PlayAdCallback", typeof (IPlayAdCallbackInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

		public IPlayAdCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer, _members)
		{
		}

		static Delegate cb_onAdEnd;
		/// <summary>
		/// The type arguments of Action follow the JNI call order: environment, target, string
		/// handle, then the two booleans, which JNI passes as primitives.
		/// </summary>
		static Delegate GetOnAdEnd_Ljava_lang_String_ZZHandler () => cb_onAdEnd ??= JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool, bool>) n_onAdEnd);

		static void n_onAdEnd (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1, bool p2)
		{
			IPlayAdCallback __this = global::Java.Lang.Object.GetObject<IPlayAdCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The two flags are forwarded unchanged; this layer gives them no meaning.
			__this.OnAdEnd (p0, p1, p2);
		}

		IntPtr id_onAdEnd;
		public unsafe void OnAdEnd (string p0, bool p1, bool p2)
		{
			if (id_onAdEnd == IntPtr.Zero)
				id_onAdEnd = JNIEnv.GetMethodID (class_ref, "onAdEnd", "(Ljava/lang/String;ZZ)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// There are three slots in the order of the signature (Ljava/lang/String;ZZ)V: the
			// string handle, then p1, then p2; swapping them would swap the flags on the Java
			// side.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			JNIEnv.CallVoidMethod (Handle, id_onAdEnd, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate cb_onAdStart;
		static Delegate GetOnAdStart_Ljava_lang_String_Handler () => cb_onAdStart ??= JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_onAdStart);

		static void n_onAdStart (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IPlayAdCallback __this = global::Java.Lang.Object.GetObject<IPlayAdCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnAdStart (p0);
		}

		IntPtr id_onAdStart;
		public unsafe void OnAdStart (string p0)
		{
			if (id_onAdStart == IntPtr.Zero)
				id_onAdStart = JNIEnv.GetMethodID (class_ref, "onAdStart", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod (Handle, id_onAdStart, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate cb_onError;
		static Delegate GetOnError_Ljava_lang_String_Ljava_lang_Throwable_Handler () => cb_onError ??= JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_onError);

		static void n_onError (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			IPlayAdCallback __this = global::Java.Lang.Object.GetObject<IPlayAdCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The throwable is wrapped without taking ownership, so Java keeps its reference.
			Java.Lang.Throwable p1 = global::Java.Lang.Object.GetObject<Java.Lang.Throwable> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnError (p0, p1);
		}

		IntPtr id_onError;
		public unsafe void OnError (string p0, Java.Lang.Throwable p1)
		{
			if (id_onError == IntPtr.Zero)
				id_onError = JNIEnv.GetMethodID (class_ref, "onError", "(Ljava/lang/String;Ljava/lang/Throwable;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// ToLocalJniHandle creates a new local reference for the throwable, which is deleted
			// after the call together with the string.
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
