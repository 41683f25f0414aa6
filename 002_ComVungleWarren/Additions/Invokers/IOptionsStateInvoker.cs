/*
 * Exposes a Java OptionsState, which is keyed by strings, to managed code, and routes Java calls
 * back to a managed implementation. Values go in through three put overloads, for boolean, int and
 * string, and come out through getBoolean, getInt and getString. Each overload has its own
 * delegate and method-ID fields, suffixed with its JNI argument codes, because the shared Java
 * name put cannot tell them apart. Keys always cross as Java strings built with NewString and
 * freed after the call.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Com.Vungle.Warren.UI.State;

namespace Com.Vungle.Warren.UI.State {

	[global::Android.Runtime.Register ("com/vungle/warren/ui/state/OptionsState", DoNotGenerateAcw=true)]
	internal class IOptionsStateInvoker : global::Android.Runtime.InterfaceInvoker, IOptionsState {

		static readonly JniPeerMembers _members = new JniPeerMembers ("com/vungle/warren/ui/state/OptionsState", typeof (IOptionsStateInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

		public IOptionsStateInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer, _members)
		{
		}

		static Delegate cb_getBoolean;
		/// <summary>
		/// The last type argument of Func is the return type, so this delegate takes the
		/// environment, the target, the key handle and the boolean argument, and returns a Java
		/// boolean.
		/// </summary>
		static Delegate GetGetBoolean_Ljava_lang_String_ZHandler () => cb_getBoolean ??= JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool, bool>) n_getBoolean);

		static bool n_getBoolean (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
		{
			IOptionsState __this = global::Java.Lang.Object.GetObject<IOptionsState> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// p1 is passed through unchanged; what it means is decided by the implementation.
			return __this.GetBoolean (p0, p1);
		}

		IntPtr id_getBoolean;
		public unsafe bool GetBoolean (string p0, bool p1)
		{
			if (id_getBoolean == IntPtr.Zero)
				id_getBoolean = JNIEnv.GetMethodID (class_ref, "getBoolean", "(Ljava/lang/String;Z)Z");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1);
			// The result is a primitive, so there is no returned reference to release; only the
			// key string is deleted.
			var __rm = JNIEnv.CallBooleanMethod (Handle, id_getBoolean, __args);
			JNIEnv.DeleteLocalRef (native_p0);
			return __rm;
		}

		static Delegate cb_getInt;
		/// <summary>
		/// The delegate returns IntPtr rather than int because getInt returns a java.lang.Integer
		/// object reference.
		/// </summary>
		static Delegate GetGetInt_Ljava_lang_String_IHandler () => cb_getInt ??= JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, IntPtr>) n_getInt);

		static IntPtr n_getInt (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			IOptionsState __this = global::Java.Lang.Object.GetObject<IOptionsState> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The boxed Integer from the managed implementation is turned into a new local handle,
			// which is returned to Java.
			return JNIEnv.ToLocalJniHandle (__this.GetInt (p0, p1));
		}

		IntPtr id_getInt;
		/// <summary>
		/// Returns a boxed Integer rather than an int, so a Java null result arrives as a null
		/// reference instead of a number.
		/// </summary>
		public unsafe Java.Lang.Integer GetInt (string p0, int p1)
		{
			if (id_getInt == IntPtr.Zero)
				id_getInt = JNIEnv.GetMethodID (class_ref, "getInt", "(Ljava/lang/String;I)Ljava/lang/Integer;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1);
			var __rm = JNIEnv.CallObjectMethod (Handle, id_getInt, __args);
			JNIEnv.DeleteLocalRef (native_p0);
			// TransferLocalRef hands the returned local reference to the wrapper, which takes over
			// releasing it; the key string has already been freed.
			return global::Java.Lang.Object.GetObject<Java.Lang.Integer> (__rm, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_getString;
		static Delegate GetGetString_Ljava_lang_String_Handler () => cb_getString ??= JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_getString);

		static IntPtr n_getString (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IOptionsState __this = global::Java.Lang.Object.GetObject<IOptionsState> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The managed result is copied into a new Java string, and that string's local handle
			// is the return value.
			return JNIEnv.NewString (__this.GetString (p0));
		}

		IntPtr id_getString;
		public unsafe string GetString (string p0)
		{
			if (id_getString == IntPtr.Zero)
				id_getString = JNIEnv.GetMethodID (class_ref, "getString", "(Ljava/lang/String;)Ljava/lang/String;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			var __rm = JNIEnv.CallObjectMethod (Handle, id_getString, __args);
			JNIEnv.DeleteLocalRef (native_p0);
			// GetString with TransferLocalRef converts the returned Java string and frees its
			// local reference.
			return JNIEnv.GetString (__rm, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_put_Ljava_lang_String_Z;
		/// <summary>
		/// This handler and the other two put handlers differ only in the value type; the suffix Z
		/// in the field and getter names is the JNI code for boolean.
		/// </summary>
		static Delegate GetPut_Ljava_lang_String_ZHandler () => cb_put_Ljava_lang_String_Z ??= JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool>) n_put_Ljava_lang_String_Z);

		static void n_put_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
		{
			IOptionsState __this = global::Java.Lang.Object.GetObject<IOptionsState> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Put (p0, p1);
		}

		IntPtr id_put_Ljava_lang_String_Z;
		public unsafe void Put (string p0, bool p1)
		{
			if (id_put_Ljava_lang_String_Z == IntPtr.Zero)
				id_put_Ljava_lang_String_Z = JNIEnv.GetMethodID (class_ref, "put", "(Ljava/lang/String;Z)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod (Handle, id_put_Ljava_lang_String_Z, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate cb_put_Ljava_lang_String_I;
		static Delegate GetPut_Ljava_lang_String_IHandler () => cb_put_Ljava_lang_String_I ??= JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_put_Ljava_lang_String_I);

		static void n_put_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			IOptionsState __this = global::Java.Lang.Object.GetObject<IOptionsState> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Put (p0, p1);
		}

		IntPtr id_put_Ljava_lang_String_I;
		public unsafe void Put (string p0, int p1)
		{
			if (id_put_Ljava_lang_String_I == IntPtr.Zero)
				id_put_Ljava_lang_String_I = JNIEnv.GetMethodID (class_ref, "put", "(Ljava/lang/String;I)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod (Handle, id_put_Ljava_lang_String_I, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate cb_put_Ljava_lang_String_Ljava_lang_String_;
		static Delegate GetPut_Ljava_lang_String_Ljava_lang_String_Handler () => cb_put_Ljava_lang_String_Ljava_lang_String_ ??= JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_put_Ljava_lang_String_Ljava_lang_String_);

		static void n_put_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			IOptionsState __this = global::Java.Lang.Object.GetObject<IOptionsState> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.Put (p0, p1);
		}

		IntPtr id_put_Ljava_lang_String_Ljava_lang_String_;
		public unsafe void Put (string p0, string p1)
		{
			if (id_put_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_put_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "put", "(Ljava/lang/String;Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Both key and value become Java strings, and both local references are deleted once
			// the call returns.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			JNIEnv.CallVoidMethod (Handle, id_put_Ljava_lang_String_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
		}
	}
}
