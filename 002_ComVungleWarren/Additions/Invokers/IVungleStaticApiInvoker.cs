/*
 * Wraps a Java VungleStaticApi so managed code reads isInitialized and getValidPlacements as
 * properties. The Java getters map to property getters here. When Java calls a managed
 * implementation, the static n_ handlers answer by reading those properties and converting the
 * result.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Com.Vungle.Warren.Persistence;
using System.Collections.Generic;

namespace Com.Vungle.Warren {

	[global::Android.Runtime.Register ("com/vungle/warren/VungleStaticApi", DoNotGenerateAcw=true)]
	internal class IVungleStaticApiInvoker : global::Android.Runtime.InterfaceInvoker, IVungleStaticApi {

		static readonly JniPeerMembers _members = new JniPeerMembers ("com/vungle/warren/VungleStaticApi", typeof (IVungleStaticApiInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

		public IVungleStaticApiInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer, _members)
		{
		}

		static Delegate cb_isInitialized;
		static Delegate GetIsInitializedHandler () => cb_isInitialized ??= JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_isInitialized);

		static bool n_isInitialized (IntPtr jnienv, IntPtr native__this)
		{
			IVungleStaticApi __this = global::Java.Lang.Object.GetObject<IVungleStaticApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsInitialized;
		}

		IntPtr id_isInitialized;
		public unsafe bool IsInitialized {
			get {
				if (id_isInitialized == IntPtr.Zero)
					id_isInitialized = JNIEnv.GetMethodID (class_ref, "isInitialized", "()Z");
				var __rm = JNIEnv.CallBooleanMethod (Handle, id_isInitialized);
				return __rm;
			}
		}

		static Delegate cb_getValidPlacements;
		static Delegate GetGetValidPlacementsHandler () => cb_getValidPlacements ??= JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_getValidPlacements);

		static IntPtr n_getValidPlacements (IntPtr jnienv, IntPtr native__this)
		{
			IVungleStaticApi __this = global::Java.Lang.Object.GetObject<IVungleStaticApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JavaList<string>.ToLocalJniHandle produces the Java handle that is returned for the
			// managed collection of strings.
			return global::Android.Runtime.JavaList<string>.ToLocalJniHandle (__this.ValidPlacements);
		}

		IntPtr id_getValidPlacements;
		public unsafe ICollection<string> ValidPlacements {
			get {
				if (id_getValidPlacements == IntPtr.Zero)
					id_getValidPlacements = JNIEnv.GetMethodID (class_ref, "getValidPlacements", "()Ljava/util/Collection;");
				var __rm = JNIEnv.CallObjectMethod (Handle, id_getValidPlacements);
				// The returned Collection is exposed as a JavaList<string>, which takes over the
				// local reference; its elements are read as strings.
				return global::Android.Runtime.JavaList<string>.FromJniHandle (__rm, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
