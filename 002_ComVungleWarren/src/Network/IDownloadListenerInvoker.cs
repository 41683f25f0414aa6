/*
 * Lets managed code call a Java object that implements the download listener interface, and routes
 * Java calls back into a managed implementation. Outbound, each method looks up its Java method ID
 * on the object's own class, caches it and calls it with the arguments packed as JValues. Inbound,
 * the static n_ methods find the managed peer and call the matching interface method. The
 * constructor validates the handle and keeps a global reference to the object's class until
 * Dispose frees it.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Vungle.Warren.Network {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.vungle.warren.network']/interface[@name='DownloadListener']"
	[global::Android.Runtime.Register ("com/vungle/warren/network/DownloadListener", DoNotGenerateAcw=true)]
	internal class IDownloadListenerInvoker : global::Java.Lang.Object, IDownloadListener {
		internal static readonly JniPeerMembers _members = new JniPeerMembers ("com/vungle/warren/network/DownloadListener", typeof (IDownloadListenerInvoker));

		/// <summary>
		/// Global reference to the wrapped object's own class, not the interface, so method IDs are
		/// looked up on the class that implements them.
		/// </summary>
		IntPtr class_ref;

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		public static IDownloadListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<Com.Vungle.Warren.Network.IDownloadListener> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Checks the handle before the base constructor takes it, so a non-listener object
			// fails with InvalidCastException naming its class instead of failing at a later call.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.vungle.warren.network.DownloadListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Releases the class reference once and zeroes it, so a second Dispose does not delete
			// it again.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IDownloadListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is only valid in the current JNI
			// frame, so it is promoted to a global one and the local one is deleted.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_onComplete_JLjava_io_File_;
#pragma warning disable 0169
		static Delegate GetOnComplete_JLjava_io_File_Handler ()
		{
			if (cb_onComplete_JLjava_io_File_ == null)
				cb_onComplete_JLjava_io_File_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long, IntPtr>) n_OnComplete_JLjava_io_File_);
			return cb_onComplete_JLjava_io_File_;
		}

		/// <summary>
		/// Called from Java: the file argument is wrapped without taking over its reference, since
		/// Java still owns it.
		/// </summary>
		static void n_OnComplete_JLjava_io_File_ (IntPtr jnienv, IntPtr native__this, long p0, IntPtr native_p1)
		{
			global::Com.Vungle.Warren.Network.IDownloadListener __this = global::Java.Lang.Object.GetObject<global::Com.Vungle.Warren.Network.IDownloadListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.IO.File p1 = global::Java.Lang.Object.GetObject<global::Java.IO.File> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnComplete (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_onComplete_JLjava_io_File_;
		public unsafe void OnComplete (long p0, global::Java.IO.File p1)
		{
			// The method ID is looked up on first call and reused; it stays valid as long as
			// class_ref holds the class.
			if (id_onComplete_JLjava_io_File_ == IntPtr.Zero)
				id_onComplete_JLjava_io_File_ = JNIEnv.GetMethodID (class_ref, "onComplete", "(JLjava/io/File;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			// A null file is passed to Java as a null reference.
			__args [1] = new JValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			JNIEnv.CallVoidMethod (Handle, id_onComplete_JLjava_io_File_, __args);
		}

		static Delegate cb_onError_JLjava_lang_Throwable_;
#pragma warning disable 0169
		static Delegate GetOnError_JLjava_lang_Throwable_Handler ()
		{
			if (cb_onError_JLjava_lang_Throwable_ == null)
				cb_onError_JLjava_lang_Throwable_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long, IntPtr>) n_OnError_JLjava_lang_Throwable_);
			return cb_onError_JLjava_lang_Throwable_;
		}

		static void n_OnError_JLjava_lang_Throwable_ (IntPtr jnienv, IntPtr native__this, long p0, IntPtr native_p1)
		{
			global::Com.Vungle.Warren.Network.IDownloadListener __this = global::Java.Lang.Object.GetObject<global::Com.Vungle.Warren.Network.IDownloadListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Throwable p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Throwable> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnError (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_onError_JLjava_lang_Throwable_;
		public unsafe void OnError (long p0, global::Java.Lang.Throwable p1)
		{
			if (id_onError_JLjava_lang_Throwable_ == IntPtr.Zero)
				id_onError_JLjava_lang_Throwable_ = JNIEnv.GetMethodID (class_ref, "onError", "(JLjava/lang/Throwable;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue ((p1 == null) ? IntPtr.Zero : p1.Handle);
			JNIEnv.CallVoidMethod (Handle, id_onError_JLjava_lang_Throwable_, __args);
		}

		static Delegate cb_onProgress_II;
#pragma warning disable 0169
		static Delegate GetOnProgress_IIHandler ()
		{
			if (cb_onProgress_II == null)
				cb_onProgress_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int>) n_OnProgress_II);
			return cb_onProgress_II;
		}

		static void n_OnProgress_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
		{
			global::Com.Vungle.Warren.Network.IDownloadListener __this = global::Java.Lang.Object.GetObject<global::Com.Vungle.Warren.Network.IDownloadListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnProgress (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_onProgress_II;
		public unsafe void OnProgress (int p0, int p1)
		{
			if (id_onProgress_II == IntPtr.Zero)
				id_onProgress_II = JNIEnv.GetMethodID (class_ref, "onProgress", "(II)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod (Handle, id_onProgress_II, __args);
		}

	}
}
