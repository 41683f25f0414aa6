/*
 * Binds the static entry points of a Java class, along with its ad config, callback interfaces and
 * exception type, to managed code. Vungle is a sealed static facade. Init, CanPlayAd, LoadAd and
 * PlayAd each build a JNI argument array, call the static Java method through _members using a
 * "name.signature" key, and free the string they created in a finally block. Callbacks and
 * AdConfig are passed as the Java handles of objects that must derive from Java.Lang.Object. The
 * interfaces map each Java callback, by name, to a handler getter in an invoker type.
 */
using System;
using Android.Content;
using Android.Runtime;
using Java.Interop;

namespace Com.Vungle.Warren
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.vungle.warren']/class[@name='Vungle']"
	[Register("com/vungle/warren/Vungle", DoNotGenerateAcw = true)]
	public sealed partial class Vungle : Java.Lang.Object
	{
		/// <summary>
		/// The peer members tie this type to its Java class path; every static call below resolves
		/// its method through them.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers("com/vungle/warren/Vungle", typeof(Vungle));

		/// <summary>
		/// Exposes the Java class handle for code that resolves method IDs directly.
		/// </summary>
		internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

		public override JniPeerMembers JniPeerMembers => _members;

		/// <summary>
		/// These two overrides report to the Java.Lang.Object base the Java class and managed type
		/// that this binding covers.
		/// </summary>
		protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

		protected override Type ThresholdType => _members.ManagedPeerType;

		/// <summary>
		/// Used when wrapping an existing Java reference; transfer decides whether the wrapper
		/// takes ownership of it.
		/// </summary>
		internal Vungle(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		[Register("init", "(Ljava/lang/String;Landroid/content/Context;Lcom/vungle/warren/InitCallback;)V", "")]
		public static unsafe void Init(string appId, Context context, IInitCallback callback)
		{
			// The key is the Java method name, a dot, then its JNI signature; it must match the
			// Java method exactly or the lookup fails.
			const string __id = "init.(Ljava/lang/String;Landroid/content/Context;Lcom/vungle/warren/InitCallback;)V";
			IntPtr native_appId = JNIEnv.NewString(appId);
			try
			{
				JniArgumentValue* __args = stackalloc JniArgumentValue[3];
				__args[0] = new JniArgumentValue(native_appId);
				// Because of the cast to Java.Lang.Object, a callback whose class does not derive
				// from it throws InvalidCastException; a null argument becomes a null Java
				// reference.
				__args[1] = new JniArgumentValue((context == null) ? IntPtr.Zero : ((Java.Lang.Object)context).Handle);
				__args[2] = new JniArgumentValue((callback == null) ? IntPtr.Zero : ((Java.Lang.Object)callback).Handle);
				_members.StaticMethods.InvokeVoidMethod(__id, __args);
			}
			finally
			{
				// The finally block frees the app ID string even if the Java call throws.
				JNIEnv.DeleteLocalRef(native_appId);
			}
		}

		public static unsafe bool IsInitialized
		{
			[Register("isInitialized", "()Z", "")]
			get
			{
				const string __id = "isInitialized.()Z";
				// Passing null for the arguments is fine here because isInitialized takes none.
				return _members.StaticMethods.InvokeBooleanMethod(__id, null);
			}
		}

		[Register("canPlayAd", "(Ljava/lang/String;)Z", "")]
		public static unsafe bool CanPlayAd(string id)
		{
			const string __id = "canPlayAd.(Ljava/lang/String;)Z";
			IntPtr native_id = JNIEnv.NewString(id);
			try
			{
				JniArgumentValue* __args = stackalloc JniArgumentValue[1];
				__args[0] = new JniArgumentValue(native_id);
				// The boolean is returned from inside try, and the finally block still runs to
				// delete the string.
				return _members.StaticMethods.InvokeBooleanMethod(__id, __args);
			}
			finally
			{
				JNIEnv.DeleteLocalRef(native_id);
			}
		}

		[Register("loadAd", "(Ljava/lang/String;Lcom/vungle/warren/LoadAdCallback;)V", "")]
		public static unsafe void LoadAd(string id, ILoadAdCallback callback)
		{
			const string __id = "loadAd.(Ljava/lang/String;Lcom/vungle/warren/LoadAdCallback;)V";
			IntPtr native_id = JNIEnv.NewString(id);
			try
			{
				JniArgumentValue* __args = stackalloc JniArgumentValue[2];
				__args[0] = new JniArgumentValue(native_id);
				// The same handle rule as in Init applies: a null callback reaches Java as null,
				// and a non-null one must be a Java.Lang.Object.
				__args[1] = new JniArgumentValue((callback == null) ? IntPtr.Zero : ((Java.Lang.Object)callback).Handle);
				_members.StaticMethods.InvokeVoidMethod(__id, __args);
			}
			finally
			{
				JNIEnv.DeleteLocalRef(native_id);
			}
		}

		[Register("playAd", "(Ljava/lang/String;Lcom/vungle/warren/AdConfig;Lcom/vungle/warren/PlayAdCallback;)V", "")]
		public static unsafe void PlayAd(string id, AdConfig settings, IPlayAdCallback listener)
		{
			const string __id = "playAd.(Ljava/lang/String;Lcom/vungle/warren/AdConfig;Lcom/vungle/warren/PlayAdCallback;)V";
			IntPtr native_id = JNIEnv.NewString(id);
			try
			{
				JniArgumentValue* __args = stackalloc JniArgumentValue[3];
				__args[0] = new JniArgumentValue(native_id);
				// Settings and listener are passed by handle, so the managed wrappers must stay
				// alive and undisposed until this call returns.
				__args[1] = new JniArgumentValue((settings == null) ? IntPtr.Zero : ((Java.Lang.Object)settings).Handle);
				__args[2] = new JniArgumentValue((listener == null) ? IntPtr.Zero : ((Java.Lang.Object)listener).Handle);
				_members.StaticMethods.InvokeVoidMethod(__id, __args);
			}
			finally
			{
				JNIEnv.DeleteLocalRef(native_id);
			}
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.vungle.warren']/class[@name='AdConfig']"
	[Register("com/vungle/warren/AdConfig", DoNotGenerateAcw = true)]
	public partial class AdConfig : Java.Lang.Object
	{
		internal static readonly JniPeerMembers _members = new XAPeerMembers("com/vungle/warren/AdConfig", typeof(AdConfig));

		public override JniPeerMembers JniPeerMembers => _members;

		protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

		protected override Type ThresholdType => _members.ManagedPeerType;

		protected AdConfig(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		[Register(".ctor", "()V", "")]
		public unsafe AdConfig() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creating a Java object when a handle is already set, so a wrapper never gets
			// two peers.
			if (Handle != IntPtr.Zero)
				return;
			// Starts creating the Java object for the no-argument constructor; passing GetType()
			// lets a managed subclass be created as its own Java type.
			var __r = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
			// The new local reference is handed to this wrapper, and FinishCreateInstance then
			// completes construction.
			SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance("()V", this, null);
		}
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.vungle.warren']/interface[@name='InitCallback']"
	[Register("com/vungle/warren/InitCallback", "", "Com.Vungle.Warren.IInitCallbackInvoker")]
	public partial interface IInitCallback : IJavaObject, IDisposable
	{
		/// <summary>
		/// The third Register string names the invoker type and the handler getter that the runtime
		/// uses when Java calls this method on a managed implementation; changing either breaks
		/// that dispatch.
		/// </summary>
		[Register("onAutoCacheAdAvailable", "(Ljava/lang/String;)V", "GetOnAutoCacheAdAvailable_Ljava_lang_String_Handler:Com.Vungle.Warren.IInitCallbackInvoker, Salad.Advertising.Vungle.Binding")]
		void OnAutoCacheAdAvailable(string p0);

		[Register("onError", "(Ljava/lang/Throwable;)V", "GetOnError_Ljava_lang_Throwable_Handler:Com.Vungle.Warren.IInitCallbackInvoker, Salad.Advertising.Vungle.Binding")]
		void OnError(Java.Lang.Throwable p0);

		[Register("onSuccess", "()V", "GetOnSuccessHandler:Com.Vungle.Warren.IInitCallbackInvoker, Salad.Advertising.Vungle.Binding")]
		void OnSuccess();
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.vungle.warren']/interface[@name='LoadAdCallback']"
	[Register("com/vungle/warren/LoadAdCallback", "", "Com.Vungle.Warren.ILoadAdCallbackInvoker")]
	public partial interface ILoadAdCallback : IJavaObject, IDisposable
	{
		/// <summary>
		/// This names GetOnAdLoad_Ljava_lang_String_Handler on ILoadAdCallbackInvoker, so the
		/// getter there must keep exactly this name.
		/// </summary>
		[Register("onAdLoad", "(Ljava/lang/String;)V", "GetOnAdLoad_Ljava_lang_String_Handler:Com.Vungle.Warren.ILoadAdCallbackInvoker, Salad.Advertising.Vungle.Binding")]
		void OnAdLoad(string p0);

		[Register("onError", "(Ljava/lang/String;Ljava/lang/Throwable;)V", "GetOnError_Ljava_lang_String_Ljava_lang_Throwable_Handler:Com.Vungle.Warren.ILoadAdCallbackInvoker, Salad.Advertising.Vungle.Binding")]
		void OnError(string p0, Java.Lang.Throwable p1);
	}
}

namespace Com.Vungle.Warren.Error
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.vungle.warren.error']/class[@name='VungleException']"
	[Register("com/vungle/warren/error/VungleException", DoNotGenerateAcw = true)]
	public partial class VungleException : Java.Lang.Exception
	{
		/// <summary>
		/// Peer members for the Java exception class; the type adds nothing beyond wrapping it.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers("com/vungle/warren/error/VungleException", typeof(VungleException));

		public override JniPeerMembers JniPeerMembers => _members;

		protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

		protected override Type ThresholdType => _members.ManagedPeerType;

		/// <summary>
		/// Wraps an existing Java exception reference, so a Java throwable of this class can
		/// surface in managed code under this type.
		/// </summary>
		protected VungleException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}
}
