/*
 * Bridges a Java object that converts between model objects and Android ContentValues rows for a
 * named table. Managed calls go through Handle using cached method IDs. Object arguments become
 * local references that are deleted after each call, and object results are wrapped with
 * TransferLocalRef so the wrapper takes over the returned reference. In the other direction, the
 * n_ callbacks resolve incoming handles, call the managed implementation and return its result to
 * Java as a new local reference or a Java string.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Android.Content;
using Com.Vungle.Warren.Persistence;

namespace Com.Vungle.Warren.Persistence {

	[global::Android.Runtime.Register ("com/vungle/warren/persistence/DBAdapter", DoNotGenerateAcw=true)]
	internal class IDBAdapterInvoker : global::Android.Runtime.InterfaceInvoker, IDBAdapter {

		static readonly JniPeerMembers _members = new JniPeerMembers ("com/vungle/warren/persistence/DBAdapter", typeof (IDBAdapterInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

		public IDBAdapterInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer, _members)
		{
		}

		static Delegate cb_fromContentValues;
		static Delegate GetFromContentValues_Landroid_content_ContentValues_Handler () => cb_fromContentValues ??= JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_fromContentValues);

		static IntPtr n_fromContentValues (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IDBAdapter __this = global::Java.Lang.Object.GetObject<IDBAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			ContentValues p0 = global::Java.Lang.Object.GetObject<ContentValues> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The managed result is returned to Java as a new local reference, which the JNI
			// caller receives as the method's return value.
			return JNIEnv.ToLocalJniHandle (__this.FromContentValues (p0));
		}

		IntPtr id_fromContentValues;
		public unsafe Java.Lang.Object FromContentValues (ContentValues p0)
		{
			if (id_fromContentValues == IntPtr.Zero)
				id_fromContentValues = JNIEnv.GetMethodID (class_ref, "fromContentValues", "(Landroid/content/ContentValues;)Ljava/lang/Object;");
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			var __rm = JNIEnv.CallObjectMethod (Handle, id_fromContentValues, __args);
			JNIEnv.DeleteLocalRef (native_p0);
			// TransferLocalRef hands the returned local reference to the wrapper, which frees it,
			// so __rm needs no DeleteLocalRef. The result is typed only as Java.Lang.Object, so
			// callers must cast it to the model type they expect.
			return global::Java.Lang.Object.GetObject<Java.Lang.Object> (__rm, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_tableName;
		static Delegate GetTableNameHandler () => cb_tableName ??= JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_tableName);

		static IntPtr n_tableName (IntPtr jnienv, IntPtr native__this)
		{
			IDBAdapter __this = global::Java.Lang.Object.GetObject<IDBAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A managed string must become a Java string before it can be returned through JNI.
			return JNIEnv.NewString (__this.TableName ());
		}

		IntPtr id_tableName;
		public unsafe string TableName ()
		{
			if (id_tableName == IntPtr.Zero)
				id_tableName = JNIEnv.GetMethodID (class_ref, "tableName", "()Ljava/lang/String;");
			var __rm = JNIEnv.CallObjectMethod (Handle, id_tableName);
			// Because ownership is transferred, GetString builds the managed string and releases
			// the local reference in one step.
			return JNIEnv.GetString (__rm, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_toContentValues;
		static Delegate GetToContentValues_Ljava_lang_Object_Handler () => cb_toContentValues ??= JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_toContentValues);

		static IntPtr n_toContentValues (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IDBAdapter __this = global::Java.Lang.Object.GetObject<IDBAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ToContentValues (p0));
		}

		IntPtr id_toContentValues;
		public unsafe ContentValues ToContentValues (Java.Lang.Object p0)
		{
			if (id_toContentValues == IntPtr.Zero)
				id_toContentValues = JNIEnv.GetMethodID (class_ref, "toContentValues", "(Ljava/lang/Object;)Landroid/content/ContentValues;");
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			var __rm = JNIEnv.CallObjectMethod (Handle, id_toContentValues, __args);
			JNIEnv.DeleteLocalRef (native_p0);
			return global::Java.Lang.Object.GetObject<ContentValues> (__rm, JniHandleOwnership.TransferLocalRef);
		}
	}
}
