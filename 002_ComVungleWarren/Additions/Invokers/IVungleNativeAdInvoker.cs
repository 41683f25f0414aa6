/*
 * Exposes a Java VungleNativeAd to managed code through finishDisplayingAd, renderNativeView,
 * which returns an Android View, and setAdVisibility, which takes a boolean. Java calls on a
 * managed implementation come in through the static n_ handlers. These find the managed peer,
 * forward the call, and convert a returned View back to a Java handle.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Com.Vungle.Warren {

	[global::Android.Runtime.Register ("com/vungle/warren/VungleNativeAd", DoNotGenerateAcw=true)]
	internal class IVungleNativeAdInvoker : global::Android.Runtime.InterfaceInvoker, IVungleNativeAd {

		static readonly JniPeerMembers _members = new JniPeerMembers ("com/vungle/warren/VungleNativeAd", typeof (IVungleNativeAdInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

		public IVungleNativeAdInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer, _members)
		{
		}

		static Delegate cb_finishDisplayingAd;
		static Delegate GetFinishDisplayingAdHandler () => cb_finishDisplayingAd ??= JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_finishDisplayingAd);

		static void n_finishDisplayingAd (IntPtr jnienv, IntPtr native__this)
		{
			IVungleNativeAd __this = global::Java.Lang.Object.GetObject<IVungleNativeAd> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.FinishDisplayingAd ();
		}

		IntPtr id_finishDisplayingAd;
		public unsafe void FinishDisplayingAd ()
		{
			if (id_finishDisplayingAd == IntPtr.Zero)
				id_finishDisplayingAd = JNIEnv.GetMethodID (class_ref, "finishDisplayingAd", "()V");
			JNIEnv.CallVoidMethod (Handle, id_finishDisplayingAd);
		}

		static Delegate cb_renderNativeView;
		static Delegate GetRenderNativeViewHandler () => cb_renderNativeView ??= JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_renderNativeView);

		static IntPtr n_renderNativeView (IntPtr jnienv, IntPtr native__this)
		{
			IVungleNativeAd __this = global::Java.Lang.Object.GetObject<IVungleNativeAd> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed View is turned into a new local handle, which Java receives as the
			// return value.
			return JNIEnv.ToLocalJniHandle (__this.RenderNativeView ());
		}

		IntPtr id_renderNativeView;
		public unsafe Android.Views.View RenderNativeView ()
		{
			if (id_renderNativeView == IntPtr.Zero)
				id_renderNativeView = JNIEnv.GetMethodID (class_ref, "renderNativeView", "()Landroid/view/View;");
			// No arguments are needed, so only the target handle and the method ID are passed.
			var __rm = JNIEnv.CallObjectMethod (Handle, id_renderNativeView);
			// TransferLocalRef gives the returned reference to the View wrapper, which takes over
			// releasing it.
			return global::Java.Lang.Object.GetObject<Android.Views.View> (__rm, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_setAdVisibility;
		/// <summary>
		/// The boolean is passed as a JNI primitive, so the handler has no string or object to
		/// convert.
		/// </summary>
		static Delegate GetSetAdVisibility_ZHandler () => cb_setAdVisibility ??= JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_setAdVisibility);

		static void n_setAdVisibility (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			IVungleNativeAd __this = global::Java.Lang.Object.GetObject<IVungleNativeAd> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetAdVisibility (p0);
		}

		IntPtr id_setAdVisibility;
		public unsafe void SetAdVisibility (bool p0)
		{
			if (id_setAdVisibility == IntPtr.Zero)
				id_setAdVisibility = JNIEnv.GetMethodID (class_ref, "setAdVisibility", "(Z)V");
			// There is one boolean slot; no Java reference is created, so nothing is deleted after
			// the call.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_setAdVisibility, __args);
		}
	}
}
