/*
 * Lets managed code drive a Java video tracker object and lets Java call back into a managed
 * implementation of the same interface. Managed calls look up each JNI method ID once per
 * instance, pass any int directly in a stack-allocated JValue and call through Handle. The static
 * n_ methods resolve the Java receiver and forward the call to the managed implementation.
 * OnProgress and Start each carry a single int and Stop carries nothing, so no local references
 * are ever created or released.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Com.Vungle.Warren.Analytics;

namespace Com.Vungle.Warren.Analytics {

	[global::Android.Runtime.Register ("com/vungle/warren/analytics/AnalyticsVideoTracker", DoNotGenerateAcw=true)]
	internal class IAnalyticsVideoTrackerInvoker : global::Android.Runtime.InterfaceInvoker, IAnalyticsVideoTracker {

		static readonly JniPeerMembers _members = new JniPeerMembers ("com/vungle/warren/analytics/AnalyticsVideoTracker", typeof (IAnalyticsVideoTrackerInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

		public IAnalyticsVideoTrackerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer, _members)
		{
		}

		static Delegate cb_onProgress;
		/// <summary>
		/// Built once and shared by all instances; the wrapper keeps managed exceptions from
		/// escaping into Java.
		/// </summary>
		static Delegate GetOnProgress_IHandler () => cb_onProgress ??= JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_onProgress);

		static void n_onProgress (IntPtr jnienv, IntPtr native__this, int p0)
		{
			IAnalyticsVideoTracker __this = global::Java.Lang.Object.GetObject<IAnalyticsVideoTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnProgress (p0);
		}

		IntPtr id_onProgress;
		public unsafe void OnProgress (int p0)
		{
			if (id_onProgress == IntPtr.Zero)
				id_onProgress = JNIEnv.GetMethodID (class_ref, "onProgress", "(I)V");
			// The int is stored in the JValue by value, so nothing needs releasing after the call;
			// the (I)V descriptor must stay in step with the single int parameter.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_onProgress, __args);
		}

		static Delegate cb_start;
		static Delegate GetStart_IHandler () => cb_start ??= JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_start);

		static void n_start (IntPtr jnienv, IntPtr native__this, int p0)
		{
			IAnalyticsVideoTracker __this = global::Java.Lang.Object.GetObject<IAnalyticsVideoTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Start (p0);
		}

		IntPtr id_start;
		public unsafe void Start (int p0)
		{
			if (id_start == IntPtr.Zero)
				id_start = JNIEnv.GetMethodID (class_ref, "start", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_start, __args);
		}

		static Delegate cb_stop;
		static Delegate GetStopHandler () => cb_stop ??= JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_stop);

		static void n_stop (IntPtr jnienv, IntPtr native__this)
		{
			IAnalyticsVideoTracker __this = global::Java.Lang.Object.GetObject<IAnalyticsVideoTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Stop ();
		}

		IntPtr id_stop;
		public unsafe void Stop ()
		{
			if (id_stop == IntPtr.Zero)
				id_stop = JNIEnv.GetMethodID (class_ref, "stop", "()V");
			JNIEnv.CallVoidMethod (Handle, id_stop);
		}
	}
}
