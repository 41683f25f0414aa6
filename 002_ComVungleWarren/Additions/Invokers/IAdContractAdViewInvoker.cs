/*
 * Lets managed code call a Java object that implements the ad view contract, and lets Java call a
 * managed implementation of it. For outgoing calls, each public member looks up its Java method ID
 * on first use and caches it in an instance field. It then converts string and object arguments to
 * JNI local references, calls the method and deletes those references. For incoming calls, each
 * static n_ function turns the JNI this pointer and arguments back into managed values and
 * forwards them to the interface member. Its Get...Handler builds the wrapping delegate once and
 * keeps it in a static cb_ field, and all method IDs are resolved against class_ref from the
 * InterfaceInvoker base.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Android.Content;
using Com.Vungle.Warren.UI.Contract;

namespace Com.Vungle.Warren.UI.Contract {

	/// <summary>
	/// DoNotGenerateAcw means no Java wrapper class is produced for this type, which only wraps
	/// Java objects that already exist.
	/// </summary>
	[global::Android.Runtime.Register ("com/vungle/warren/ui/contract/AdContract$AdView", DoNotGenerateAcw=true)]
	internal class IAdContractAdViewInvoker : global::Android.Runtime.InterfaceInvoker, IAdContractAdView {

		/// <summary>
		/// Peer data for the Java interface, shared by all instances and passed to the base by the
		/// public constructor.
		/// </summary>
		static readonly JniPeerMembers _members = new JniPeerMembers ("com/vungle/warren/ui/contract/AdContract$AdView", typeof (IAdContractAdViewInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

		public IAdContractAdViewInvoker (IntPtr handle, JniHandleOwnership transfer) : this (handle, transfer, _members)
		{
		}

		/// <summary>
		/// Lets a subclass supply its own peer members instead of this type's.
		/// </summary>
		protected IAdContractAdViewInvoker (IntPtr handle, JniHandleOwnership transfer, JniPeerMembers members) : base (handle, transfer, members)
		{
		}

		/// <summary>
		/// This field is static, so one callback delegate is shared by all instances of the
		/// invoker.
		/// </summary>
		static Delegate cb_close;
		/// <summary>
		/// The delegate is built on the first request and the same one is returned after that, so
		/// JNI always receives one stable delegate.
		/// </summary>
		static Delegate GetCloseHandler () => cb_close ??= JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_close);

		static void n_close (IntPtr jnienv, IntPtr native__this)
		{
			// With DoNotTransfer, the managed side borrows the Java this reference and does not
			// release it.
			IAdContractAdView __this = global::Java.Lang.Object.GetObject<IAdContractAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Close ();
		}

		IntPtr id_close;
		public unsafe void Close ()
		{
			// IntPtr.Zero means the ID has not been looked up yet, so the lookup by name and
			// signature runs once per invoker instance.
			if (id_close == IntPtr.Zero)
				id_close = JNIEnv.GetMethodID (class_ref, "close", "()V");
			// Close takes no arguments, so only the object handle and the method ID go to JNI.
			JNIEnv.CallVoidMethod (Handle, id_close);
		}

		static Delegate cb_destroyAdView;
		static Delegate GetDestroyAdViewHandler () => cb_destroyAdView ??= JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_destroyAdView);

		static void n_destroyAdView (IntPtr jnienv, IntPtr native__this)
		{
			IAdContractAdView __this = global::Java.Lang.Object.GetObject<IAdContractAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The destroy request from Java is forwarded to the managed implementation.
			__this.DestroyAdView ();
		}

		IntPtr id_destroyAdView;
		public unsafe void DestroyAdView ()
		{
			if (id_destroyAdView == IntPtr.Zero)
				id_destroyAdView = JNIEnv.GetMethodID (class_ref, "destroyAdView", "()V");
			JNIEnv.CallVoidMethod (Handle, id_destroyAdView);
		}

		static Delegate cb_getWebsiteUrl;
		static Delegate GetGetWebsiteUrlHandler () => cb_getWebsiteUrl ??= JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_getWebsiteUrl);

		static IntPtr n_getWebsiteUrl (IntPtr jnienv, IntPtr native__this)
		{
			IAdContractAdView __this = global::Java.Lang.Object.GetObject<IAdContractAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed string goes back to Java as a new Java string reference.
			return JNIEnv.NewString (__this.WebsiteUrl);
		}

		IntPtr id_getWebsiteUrl;
		public unsafe string WebsiteUrl {
			get {
				// The signature ()Ljava/lang/String; means no arguments and a string result.
				if (id_getWebsiteUrl == IntPtr.Zero)
					id_getWebsiteUrl = JNIEnv.GetMethodID (class_ref, "getWebsiteUrl", "()Ljava/lang/String;");
				var __rm = JNIEnv.CallObjectMethod (Handle, id_getWebsiteUrl);
				// TransferLocalRef hands the returned local reference to GetString, which releases
				// it after copying the text.
				return JNIEnv.GetString (__rm, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_open;
		static Delegate GetOpen_Ljava_lang_String_Handler () => cb_open ??= JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_open);

		static void n_open (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IAdContractAdView __this = global::Java.Lang.Object.GetObject<IAdContractAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The incoming string is copied into a managed string, and the Java reference stays
			// owned by the caller.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Open (p0);
		}

		IntPtr id_open;
		public unsafe void Open (string p0)
		{
			if (id_open == IntPtr.Zero)
				id_open = JNIEnv.GetMethodID (class_ref, "open", "(Ljava/lang/String;)V");
			// A local reference for the string is created here and must stay alive until the call
			// below returns.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// One JValue per Java parameter, placed on the stack in the order of the signature.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod (Handle, id_open, __args);
			// Deleting the local reference after the call keeps the JNI local reference table from
			// growing.
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate cb_pauseWeb;
		static Delegate GetPauseWebHandler () => cb_pauseWeb ??= JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_pauseWeb);

		static void n_pauseWeb (IntPtr jnienv, IntPtr native__this)
		{
			IAdContractAdView __this = global::Java.Lang.Object.GetObject<IAdContractAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.PauseWeb ();
		}

		IntPtr id_pauseWeb;
		/// <summary>
		/// pauseWeb and resumeWeb follow the same no-argument pattern, each with its own cached ID.
		/// </summary>
		public unsafe void PauseWeb ()
		{
			if (id_pauseWeb == IntPtr.Zero)
				id_pauseWeb = JNIEnv.GetMethodID (class_ref, "pauseWeb", "()V");
			JNIEnv.CallVoidMethod (Handle, id_pauseWeb);
		}

		static Delegate cb_resumeWeb;
		static Delegate GetResumeWebHandler () => cb_resumeWeb ??= JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_resumeWeb);

		static void n_resumeWeb (IntPtr jnienv, IntPtr native__this)
		{
			IAdContractAdView __this = global::Java.Lang.Object.GetObject<IAdContractAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ResumeWeb ();
		}

		IntPtr id_resumeWeb;
		public unsafe void ResumeWeb ()
		{
			if (id_resumeWeb == IntPtr.Zero)
				id_resumeWeb = JNIEnv.GetMethodID (class_ref, "resumeWeb", "()V");
			JNIEnv.CallVoidMethod (Handle, id_resumeWeb);
		}

		static Delegate cb_setImmersiveMode;
		static Delegate GetSetImmersiveModeHandler () => cb_setImmersiveMode ??= JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_setImmersiveMode);

		static void n_setImmersiveMode (IntPtr jnienv, IntPtr native__this)
		{
			IAdContractAdView __this = global::Java.Lang.Object.GetObject<IAdContractAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetImmersiveMode ();
		}

		IntPtr id_setImmersiveMode;
		public unsafe void SetImmersiveMode ()
		{
			if (id_setImmersiveMode == IntPtr.Zero)
				id_setImmersiveMode = JNIEnv.GetMethodID (class_ref, "setImmersiveMode", "()V");
			JNIEnv.CallVoidMethod (Handle, id_setImmersiveMode);
		}

		static Delegate cb_setOrientation;
		static Delegate GetSetOrientation_IHandler () => cb_setOrientation ??= JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_setOrientation);

		static void n_setOrientation (IntPtr jnienv, IntPtr native__this, int p0)
		{
			IAdContractAdView __this = global::Java.Lang.Object.GetObject<IAdContractAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The int from Java is passed on without conversion.
			__this.SetOrientation (p0);
		}

		IntPtr id_setOrientation;
		public unsafe void SetOrientation (int p0)
		{
			if (id_setOrientation == IntPtr.Zero)
				id_setOrientation = JNIEnv.GetMethodID (class_ref, "setOrientation", "(I)V");
			JValue* __args = stackalloc JValue [1];
			// An int goes by value, so there is no reference to delete afterwards.
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_setOrientation, __args);
		}

		static Delegate cb_setPresenter;
		static Delegate GetSetPresenter_Lcom_vungle_warren_ui_contract_AdContract_AdvertisementPresenter_Handler () => cb_setPresenter ??= JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_setPresenter);

		static void n_setPresenter (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IAdContractAdView __this = global::Java.Lang.Object.GetObject<IAdContractAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The presenter arrives as a plain Java object, not as a typed presenter interface.
			Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetPresenter (p0);
		}

		IntPtr id_setPresenter;
		public unsafe void SetPresenter (Java.Lang.Object p0)
		{
			// The JNI signature names the AdvertisementPresenter type, while the managed parameter
			// accepts any Java object.
			if (id_setPresenter == IntPtr.Zero)
				id_setPresenter = JNIEnv.GetMethodID (class_ref, "setPresenter", "(Lcom/vungle/warren/ui/contract/AdContract$AdvertisementPresenter;)V");
			// ToLocalJniHandle makes a local reference to p0's Java peer, which is deleted after
			// the call.
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod (Handle, id_setPresenter, __args);
			// The reference is deleted after the call, as with the string arguments.
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate cb_showCloseButton;
		static Delegate GetShowCloseButtonHandler () => cb_showCloseButton ??= JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_showCloseButton);

		static void n_showCloseButton (IntPtr jnienv, IntPtr native__this)
		{
			IAdContractAdView __this = global::Java.Lang.Object.GetObject<IAdContractAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ShowCloseButton ();
		}

		IntPtr id_showCloseButton;
		public unsafe void ShowCloseButton ()
		{
			if (id_showCloseButton == IntPtr.Zero)
				id_showCloseButton = JNIEnv.GetMethodID (class_ref, "showCloseButton", "()V");
			JNIEnv.CallVoidMethod (Handle, id_showCloseButton);
		}

		static Delegate cb_showDialog;
		static Delegate GetShowDialog_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Landroid_content_DialogInterface_OnClickListener_Handler () => cb_showDialog ??= JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_showDialog);

		static void n_showDialog (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3, IntPtr native_p4)
		{
			IAdContractAdView __this = global::Java.Lang.Object.GetObject<IAdContractAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The four strings are copied into managed strings without taking over their Java
			// references.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			string p3 = JNIEnv.GetString (native_p3, JniHandleOwnership.DoNotTransfer);
			// The last parameter is the click listener, received as its managed interface.
			IDialogInterfaceOnClickListener p4 = global::Java.Lang.Object.GetObject<IDialogInterfaceOnClickListener> (native_p4, JniHandleOwnership.DoNotTransfer);
			__this.ShowDialog (p0, p1, p2, p3, p4);
		}

		IntPtr id_showDialog;
		public unsafe void ShowDialog (string p0, string p1, string p2, string p3, IDialogInterfaceOnClickListener p4)
		{
			if (id_showDialog == IntPtr.Zero)
				id_showDialog = JNIEnv.GetMethodID (class_ref, "showDialog", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Landroid/content/DialogInterface$OnClickListener;)V");
			// The four strings become local references in parameter order, and p4 becomes the
			// listener's handle.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			IntPtr native_p3 = JNIEnv.NewString (p3);
			IntPtr native_p4 = JNIEnv.ToLocalJniHandle (p4);
			// Five slots, one per parameter of the signature above, filled in the same order.
			JValue* __args = stackalloc JValue [5];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			__args [2] = new JValue (native_p2);
			__args [3] = new JValue (native_p3);
			__args [4] = new JValue (native_p4);
			JNIEnv.CallVoidMethod (Handle, id_showDialog, __args);
			// All five local references are released only after CallVoidMethod has returned.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			JNIEnv.DeleteLocalRef (native_p2);
			JNIEnv.DeleteLocalRef (native_p3);
			JNIEnv.DeleteLocalRef (native_p4);
		}

		static Delegate cb_showWebsite;
		static Delegate GetShowWebsite_Ljava_lang_String_Handler () => cb_showWebsite ??= JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_showWebsite);

		static void n_showWebsite (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IAdContractAdView __this = global::Java.Lang.Object.GetObject<IAdContractAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// showWebsite takes one string, converted the same way as open's argument.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ShowWebsite (p0);
		}

		IntPtr id_showWebsite;
		public unsafe void ShowWebsite (string p0)
		{
			if (id_showWebsite == IntPtr.Zero)
				id_showWebsite = JNIEnv.GetMethodID (class_ref, "showWebsite", "(Ljava/lang/String;)V");
			// Same pattern as Open: create the string reference, make the call, then delete the
			// reference.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod (Handle, id_showWebsite, __args);
			// The reference is released after the call returns.
			JNIEnv.DeleteLocalRef (native_p0);
		}
	}
}
