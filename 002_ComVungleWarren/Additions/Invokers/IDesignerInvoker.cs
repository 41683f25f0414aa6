/*
 * Wraps a Java object that manages cache and asset directories on disk and returns java.io.File
 * objects, and lets Java call a managed implementation of the same interface. The Java getter
 * getCacheDirectory appears as the read-only CacheDirectory property. GetAssetDirectory and
 * DeleteAssets take a string, which is turned into a Java string local reference for the duration
 * of the call. File results come back as new local references, and the File wrapper takes them
 * over.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Com.Vungle.Warren.Persistence;
using Java.IO;

namespace Com.Vungle.Warren.Persistence {

	[global::Android.Runtime.Register ("com/vungle/warren/persistence/Designer", DoNotGenerateAcw=true)]
	internal class IDesignerInvoker : global::Android.Runtime.InterfaceInvoker, IDesigner {

		static readonly JniPeerMembers _members = new JniPeerMembers ("com/vungle/warren/persistence/Designer", typeof (IDesignerInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

		public IDesignerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer, _members)
		{
		}

		static Delegate cb_getCacheDirectory;
		/// <summary>
		/// The handler for the property getter is named after the Java method getCacheDirectory,
		/// hence the doubled Get.
		/// </summary>
		static Delegate GetGetCacheDirectoryHandler () => cb_getCacheDirectory ??= JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_getCacheDirectory);

		static IntPtr n_getCacheDirectory (IntPtr jnienv, IntPtr native__this)
		{
			IDesigner __this = global::Java.Lang.Object.GetObject<IDesigner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads the managed property and returns the File to Java as a new local reference.
			return JNIEnv.ToLocalJniHandle (__this.CacheDirectory);
		}

		IntPtr id_getCacheDirectory;
		public unsafe File CacheDirectory {
			get {
				// The lookup happens inside the getter, so the first read of CacheDirectory also
				// resolves the method ID.
				if (id_getCacheDirectory == IntPtr.Zero)
					id_getCacheDirectory = JNIEnv.GetMethodID (class_ref, "getCacheDirectory", "()Ljava/io/File;");
				var __rm = JNIEnv.CallObjectMethod (Handle, id_getCacheDirectory);
				return global::Java.Lang.Object.GetObject<File> (__rm, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_clearCache;
		/// <summary>
		/// ClearCache takes no arguments, so its delegate carries only the JNI environment and the
		/// receiver.
		/// </summary>
		static Delegate GetClearCacheHandler () => cb_clearCache ??= JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_clearCache);

		static void n_clearCache (IntPtr jnienv, IntPtr native__this)
		{
			IDesigner __this = global::Java.Lang.Object.GetObject<IDesigner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ClearCache ();
		}

		IntPtr id_clearCache;
		public unsafe void ClearCache ()
		{
			if (id_clearCache == IntPtr.Zero)
				id_clearCache = JNIEnv.GetMethodID (class_ref, "clearCache", "()V");
			JNIEnv.CallVoidMethod (Handle, id_clearCache);
		}

		static Delegate cb_deleteAssets;
		static Delegate GetDeleteAssets_Ljava_lang_String_Handler () => cb_deleteAssets ??= JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_deleteAssets);

		static void n_deleteAssets (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IDesigner __this = global::Java.Lang.Object.GetObject<IDesigner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The string is turned into a managed string without taking over the caller's
			// reference, which stays with Java.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.DeleteAssets (p0);
		}

		IntPtr id_deleteAssets;
		public unsafe void DeleteAssets (string p0)
		{
			if (id_deleteAssets == IntPtr.Zero)
				id_deleteAssets = JNIEnv.GetMethodID (class_ref, "deleteAssets", "(Ljava/lang/String;)V");
			// The string argument needs a Java string local reference, which is released once
			// deleteAssets returns.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod (Handle, id_deleteAssets, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate cb_getAssetDirectory;
		static Delegate GetGetAssetDirectory_Ljava_lang_String_Handler () => cb_getAssetDirectory ??= JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_getAssetDirectory);

		static IntPtr n_getAssetDirectory (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IDesigner __this = global::Java.Lang.Object.GetObject<IDesigner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetAssetDirectory (p0));
		}

		IntPtr id_getAssetDirectory;
		public unsafe File GetAssetDirectory (string p0)
		{
			if (id_getAssetDirectory == IntPtr.Zero)
				id_getAssetDirectory = JNIEnv.GetMethodID (class_ref, "getAssetDirectory", "(Ljava/lang/String;)Ljava/io/File;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			var __rm = JNIEnv.CallObjectMethod (Handle, id_getAssetDirectory, __args);
			// The argument string is freed before the result is wrapped; the result reference is
			// separate and is owned by the returned File.
			JNIEnv.DeleteLocalRef (native_p0);
			return global::Java.Lang.Object.GetObject<File> (__rm, JniHandleOwnership.TransferLocalRef);
		}
	}
}
