/*
 * Java-side object that turns download listener callbacks into managed events: each callback
 * builds the matching event arguments and raises its handler field with the sender stored at
 * construction. A callback with no handler attached does nothing.
 */
using System;
using Android.Runtime;

namespace Com.Vungle.Warren.Network {

	[global::Android.Runtime.Register ("mono/com/vungle/warren/network/DownloadListenerImplementor")]
	internal sealed class IDownloadListenerImplementor : global::Java.Lang.Object, global::Com.Vungle.Warren.Network.IDownloadListener {
		object sender;
		public IDownloadListenerImplementor (object sender) : base (
			global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/vungle/warren/network/DownloadListenerImplementor", "()V"),
			JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}
		public EventHandler <CompleteEventArgs> OnCompleteHandler;
		public EventHandler <ErrorEventArgs> OnErrorHandler;
		public EventHandler <ProgressEventArgs> OnProgressHandler;

		public void OnComplete (long p0, global::Java.IO.File p1)
		{
			// The handler is copied before the null check so it cannot be cleared between the
			// check and the call.
			var __h = OnCompleteHandler;
			if (__h != null)
				__h (sender, new CompleteEventArgs (p0, p1));
		}

		public void OnError (long p0, global::Java.Lang.Throwable p1)
		{
			var __h = OnErrorHandler;
			if (__h != null)
				__h (sender, new ErrorEventArgs (p0, p1));
		}

		public void OnProgress (int p0, int p1)
		{
			var __h = OnProgressHandler;
			if (__h != null)
				__h (sender, new ProgressEventArgs (p0, p1));
		}

		/// <summary>
		/// True only when all three handler fields are null.
		/// </summary>
		internal static bool __IsEmpty (IDownloadListenerImplementor value)
		{
			return value.OnCompleteHandler == null && value.OnErrorHandler == null && value.OnProgressHandler == null;
		}
	}
}
