/*
 * Wraps a Java object that implements the close-callback interface so managed code can call its
 * close method. It also provides the bridge that lets Java calls reach a managed implementation.
 * The constructor checks the handle's type, then keeps a global reference to the object's runtime
 * class, which Close, ThresholdClass and Dispose all use.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Vungle.Warren.UI
{
	[global::Android.Runtime.Register ("com/vungle/warren/ui/CloseDelegate", DoNotGenerateAcw=true)]
	internal class ICloseDelegateInvoker : global::Java.Lang.Object, ICloseDelegate {

		internal static readonly JniPeerMembers _members = new JniPeerMembers ("com/vungle/warren/ui/CloseDelegate", typeof (ICloseDelegateInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		IntPtr class_ref;

		public static ICloseDelegate GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ICloseDelegate> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Runs before the base constructor stores the handle, so a handle of the wrong Java
			// type fails with InvalidCastException and never becomes a wrapper.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.vungle.warren.ui.CloseDelegate"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ICloseDelegateInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The class is taken from the instance rather than from the interface, so the method
			// ID found in Close binds to the concrete implementation. The local reference is
			// promoted to a global one so it outlives the current JNI frame.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_close;
#pragma warning disable 0169
		static Delegate GetCloseHandler ()
		{
			if (cb_close == null)
				cb_close = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Close);
			return cb_close;
		}

		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			global::Java.Lang.Object.GetObject<Com.Vungle.Warren.UI.ICloseDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Close ();
		}
#pragma warning restore 0169

		IntPtr id_close;
		public void Close ()
		{
			// The method ID is looked up on the first call and reused by later calls on the same
			// wrapper.
			if (id_close == IntPtr.Zero)
				id_close = JNIEnv.GetMethodID (class_ref, "close", "()V");
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_close);
		}

	}
}
