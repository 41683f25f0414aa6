/*
 * Wraps a Java object that implements the ad presenter interface so managed code can call it, and
 * holds the static callbacks Java uses to reach a managed implementation of the same interface.
 * Each Java method has a matching pair. The public instance method looks up and caches a JNI
 * method ID, turns its arguments into local references, calls through Handle and then deletes
 * those references. The static n_ method turns incoming JNI handles back into managed objects and
 * forwards the call to the managed implementation. The Get...Handler methods build the delegates
 * that bind the n_ methods; these delegates are shared by all instances, while each instance keeps
 * only its own cached method IDs.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Com.Vungle.Warren.UI.Contract;
using Com.Vungle.Warren.UI.State;
using JavascriptBridge;

namespace Com.Vungle.Warren.UI.Contract {

	/// <summary>
	/// Binds this type to the nested Java interface named by the $ path; DoNotGenerateAcw stops a
	/// Java wrapper class from being created, since this type only wraps Java objects that already
	/// exist.
	/// </summary>
	[global::Android.Runtime.Register ("com/vungle/warren/ui/contract/AdContract$AdvertisementPresenter", DoNotGenerateAcw=true)]
	internal class IAdContractAdvertisementPresenterInvoker : global::Android.Runtime.InterfaceInvoker, IAdContractAdvertisementPresenter {

		/// <summary>
		/// Member table keyed by the Java interface name; the base class uses it for JNI class
		/// lookups, and the property below returns this same table, so every instance shares one.
		/// </summary>
		static readonly JniPeerMembers _members = new JniPeerMembers ("com/vungle/warren/ui/contract/AdContract$AdvertisementPresenter", typeof (IAdContractAdvertisementPresenterInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

		/// <summary>
		/// Constructor the runtime uses to wrap an incoming Java reference; transfer says whether
		/// the wrapper takes over the given handle or makes its own reference to it.
		/// </summary>
		public IAdContractAdvertisementPresenterInvoker (IntPtr handle, JniHandleOwnership transfer) : this (handle, transfer, _members)
		{
		}

		protected IAdContractAdvertisementPresenterInvoker (IntPtr handle, JniHandleOwnership transfer, JniPeerMembers members) : base (handle, transfer, members)
		{
		}

		static Delegate cb_attach;
		/// <summary>
		/// Creates the callback delegate on first request and reuses it afterwards.
		/// JNINativeWrapper wraps n_attach so that a managed exception is handed to Java instead of
		/// crossing the JNI boundary unhandled. The delegate is bound to the Java attach method
		/// when a managed class implementing the interface is registered.
		/// </summary>
		static Delegate GetAttach_Lcom_vungle_warren_ui_contract_AdContract_AdView_Lcom_vungle_warren_ui_state_OptionsState_Handler () => cb_attach ??= JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_attach);

		static void n_attach (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			// DoNotTransfer is used because the JNI references passed in belong to the calling
			// Java frame; GetObject finds or creates the managed peer without taking ownership of
			// them.
			IAdContractAdvertisementPresenter __this = global::Java.Lang.Object.GetObject<IAdContractAdvertisementPresenter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			IOptionsState p1 = global::Java.Lang.Object.GetObject<IOptionsState> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.Attach (p0, p1);
		}

		/// <summary>
		/// Method ID cached per instance; zero means it has not been looked up yet, so only the
		/// first call pays for GetMethodID.
		/// </summary>
		IntPtr id_attach;
		public unsafe void Attach (Java.Lang.Object p0, IOptionsState p1)
		{
			if (id_attach == IntPtr.Zero)
				id_attach = JNIEnv.GetMethodID (class_ref, "attach", "(Lcom/vungle/warren/ui/contract/AdContract$AdView;Lcom/vungle/warren/ui/state/OptionsState;)V");
			// The Java descriptor expects an AdView here, so p0 must be a Java object of that
			// type, even though the managed parameter accepts any Java.Lang.Object.
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			IntPtr native_p1 = JNIEnv.ToLocalJniHandle (p1);
			// The argument array lives on the stack, so it needs no heap allocation and is valid
			// only during this call; slot order must match the descriptor (AdView first, then
			// OptionsState).
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			JNIEnv.CallVoidMethod (Handle, id_attach, __args);
			// Local references created for the call are released afterwards, so repeated calls do
			// not fill the thread's local reference table.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
		}

		static Delegate cb_detach;
		static Delegate GetDetach_ZHandler () => cb_detach ??= JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_detach);

		static void n_detach (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			// The boolean arrives already converted from a JNI jboolean, so only the receiver
			// needs resolving.
			IAdContractAdvertisementPresenter __this = global::Java.Lang.Object.GetObject<IAdContractAdvertisementPresenter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Detach (p0);
		}

		IntPtr id_detach;
		public unsafe void Detach (bool p0)
		{
			if (id_detach == IntPtr.Zero)
				id_detach = JNIEnv.GetMethodID (class_ref, "detach", "(Z)V");
			// The descriptor (Z)V means one boolean argument and no return value; primitives go
			// straight into a JValue, so no local reference is created or freed.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_detach, __args);
		}

		static Delegate cb_generateSaveState;
		static Delegate GetGenerateSaveState_Lcom_vungle_warren_ui_state_OptionsState_Handler () => cb_generateSaveState ??= JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_generateSaveState);

		static void n_generateSaveState (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IAdContractAdvertisementPresenter __this = global::Java.Lang.Object.GetObject<IAdContractAdvertisementPresenter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IOptionsState p0 = global::Java.Lang.Object.GetObject<IOptionsState> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.GenerateSaveState (p0);
		}

		IntPtr id_generateSaveState;
		public unsafe void GenerateSaveState (IOptionsState p0)
		{
			if (id_generateSaveState == IntPtr.Zero)
				id_generateSaveState = JNIEnv.GetMethodID (class_ref, "generateSaveState", "(Lcom/vungle/warren/ui/state/OptionsState;)V");
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod (Handle, id_generateSaveState, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate cb_handleExit;
		static Delegate GetHandleExit_Ljava_lang_String_Handler () => cb_handleExit ??= JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_handleExit);

		static bool n_handleExit (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IAdContractAdvertisementPresenter __this = global::Java.Lang.Object.GetObject<IAdContractAdvertisementPresenter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Strings cross as Java strings; GetString turns the caller's JNI string into a
			// managed string without taking over the caller's reference.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.HandleExit (p0);
		}

		IntPtr id_handleExit;
		public unsafe bool HandleExit (string p0)
		{
			if (id_handleExit == IntPtr.Zero)
				id_handleExit = JNIEnv.GetMethodID (class_ref, "handleExit", "(Ljava/lang/String;)Z");
			// NewString makes a new Java string local reference from the managed string, and it is
			// deleted after the call just like an object argument.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			// The result is held in __rm so the string reference can be released before the method
			// returns.
			var __rm = JNIEnv.CallBooleanMethod (Handle, id_handleExit, __args);
			JNIEnv.DeleteLocalRef (native_p0);
			return __rm;
		}

		static Delegate cb_onViewConfigurationChanged;
		static Delegate GetOnViewConfigurationChangedHandler () => cb_onViewConfigurationChanged ??= JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_onViewConfigurationChanged);

		static void n_onViewConfigurationChanged (IntPtr jnienv, IntPtr native__this)
		{
			IAdContractAdvertisementPresenter __this = global::Java.Lang.Object.GetObject<IAdContractAdvertisementPresenter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnViewConfigurationChanged ();
		}

		IntPtr id_onViewConfigurationChanged;
		public unsafe void OnViewConfigurationChanged ()
		{
			if (id_onViewConfigurationChanged == IntPtr.Zero)
				id_onViewConfigurationChanged = JNIEnv.GetMethodID (class_ref, "onViewConfigurationChanged", "()V");
			JNIEnv.CallVoidMethod (Handle, id_onViewConfigurationChanged);
		}

		static Delegate cb_restoreFromSave;
		static Delegate GetRestoreFromSave_Lcom_vungle_warren_ui_state_OptionsState_Handler () => cb_restoreFromSave ??= JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_restoreFromSave);

		static void n_restoreFromSave (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IAdContractAdvertisementPresenter __this = global::Java.Lang.Object.GetObject<IAdContractAdvertisementPresenter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IOptionsState p0 = global::Java.Lang.Object.GetObject<IOptionsState> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RestoreFromSave (p0);
		}

		IntPtr id_restoreFromSave;
		public unsafe void RestoreFromSave (IOptionsState p0)
		{
			if (id_restoreFromSave == IntPtr.Zero)
				id_restoreFromSave = JNIEnv.GetMethodID (class_ref, "restoreFromSave", "(Lcom/vungle/warren/ui/state/OptionsState;)V");
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod (Handle, id_restoreFromSave, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate cb_setEventListener;
		static Delegate GetSetEventListener_Lcom_vungle_warren_ui_contract_AdContract_AdvertisementPresenter_EventListener_Handler () => cb_setEventListener ??= JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_setEventListener);

		static void n_setEventListener (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IAdContractAdvertisementPresenter __this = global::Java.Lang.Object.GetObject<IAdContractAdvertisementPresenter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IAdContractAdvertisementPresenterEventListener p0 = global::Java.Lang.Object.GetObject<IAdContractAdvertisementPresenterEventListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetEventListener (p0);
		}

		IntPtr id_setEventListener;
		public unsafe void SetEventListener (IAdContractAdvertisementPresenterEventListener p0)
		{
			if (id_setEventListener == IntPtr.Zero)
				id_setEventListener = JNIEnv.GetMethodID (class_ref, "setEventListener", "(Lcom/vungle/warren/ui/contract/AdContract$AdvertisementPresenter$EventListener;)V");
			// A local reference is enough for the duration of the call; if Java stores the
			// listener, the Java object holds it from then on, not this reference.
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod (Handle, id_setEventListener, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate cb_start;
		static Delegate GetStartHandler () => cb_start ??= JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_start);

		static void n_start (IntPtr jnienv, IntPtr native__this)
		{
			IAdContractAdvertisementPresenter __this = global::Java.Lang.Object.GetObject<IAdContractAdvertisementPresenter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Start ();
		}

		IntPtr id_start;
		public unsafe void Start ()
		{
			if (id_start == IntPtr.Zero)
				id_start = JNIEnv.GetMethodID (class_ref, "start", "()V");
			JNIEnv.CallVoidMethod (Handle, id_start);
		}

		static Delegate cb_stop;
		static Delegate GetStop_ZZHandler () => cb_stop ??= JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool, bool>) n_stop);

		static void n_stop (IntPtr jnienv, IntPtr native__this, bool p0, bool p1)
		{
			IAdContractAdvertisementPresenter __this = global::Java.Lang.Object.GetObject<IAdContractAdvertisementPresenter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Stop (p0, p1);
		}

		IntPtr id_stop;
		public unsafe void Stop (bool p0, bool p1)
		{
			if (id_stop == IntPtr.Zero)
				id_stop = JNIEnv.GetMethodID (class_ref, "stop", "(ZZ)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod (Handle, id_stop, __args);
		}
	}
}
