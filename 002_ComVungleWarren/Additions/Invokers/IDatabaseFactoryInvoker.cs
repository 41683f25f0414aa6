/*
 * Wraps a Java database factory that receives a SQLiteDatabase to set up, tear down or upgrade,
 * and lets Java call a managed implementation of the same interface. The invoker is nested in the
 * partial DatabaseHelper to match the Java interface nested under that class, which is named with
 * a $. Each method passes the database as a local reference that exists only for the call and is
 * deleted afterwards. The Java side therefore works on the same database object that managed code
 * holds.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Android.Database.Sqlite;

namespace Com.Vungle.Warren.Persistence {

	public partial class DatabaseHelper {

		[global::Android.Runtime.Register ("com/vungle/warren/persistence/DatabaseHelper$DatabaseFactory", DoNotGenerateAcw=true)]
		internal class IDatabaseFactoryInvoker : global::Android.Runtime.InterfaceInvoker, IDatabaseFactory {

			static readonly JniPeerMembers _members = new JniPeerMembers ("com/vungle/warren/persistence/DatabaseHelper$DatabaseFactory", typeof (IDatabaseFactoryInvoker));

			public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

			public IDatabaseFactoryInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer, _members)
			{
			}

			static Delegate cb_create;
			static Delegate GetCreate_Landroid_database_sqlite_SQLiteDatabase_Handler () => cb_create ??= JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_create);

			static void n_create (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				IDatabaseFactory __this = global::Java.Lang.Object.GetObject<IDatabaseFactory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The database handle belongs to the Java caller, so the managed SQLiteDatabase
				// wraps it without taking ownership.
				SQLiteDatabase p0 = global::Java.Lang.Object.GetObject<SQLiteDatabase> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.Create (p0);
			}

			IntPtr id_create;
			public unsafe void Create (SQLiteDatabase p0)
			{
				if (id_create == IntPtr.Zero)
					id_create = JNIEnv.GetMethodID (class_ref, "create", "(Landroid/database/sqlite/SQLiteDatabase;)V");
				IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				JNIEnv.CallVoidMethod (Handle, id_create, __args);
				JNIEnv.DeleteLocalRef (native_p0);
			}

			static Delegate cb_destroy;
			static Delegate GetDestroy_Landroid_database_sqlite_SQLiteDatabase_Handler () => cb_destroy ??= JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_destroy);

			static void n_destroy (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				IDatabaseFactory __this = global::Java.Lang.Object.GetObject<IDatabaseFactory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				SQLiteDatabase p0 = global::Java.Lang.Object.GetObject<SQLiteDatabase> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.Destroy (p0);
			}

			IntPtr id_destroy;
			public unsafe void Destroy (SQLiteDatabase p0)
			{
				if (id_destroy == IntPtr.Zero)
					id_destroy = JNIEnv.GetMethodID (class_ref, "destroy", "(Landroid/database/sqlite/SQLiteDatabase;)V");
				IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				JNIEnv.CallVoidMethod (Handle, id_destroy, __args);
				JNIEnv.DeleteLocalRef (native_p0);
			}

			static Delegate cb_onUpgrade;
			/// <summary>
			/// The delegate shape is the receiver plus one object handle and two ints, matching the
			/// (SQLiteDatabase;II)V descriptor; a different shape would not bind to the Java
			/// method.
			/// </summary>
			static Delegate GetOnUpgrade_Landroid_database_sqlite_SQLiteDatabase_IIHandler () => cb_onUpgrade ??= JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int>) n_onUpgrade);

			static void n_onUpgrade (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
			{
				IDatabaseFactory __this = global::Java.Lang.Object.GetObject<IDatabaseFactory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				SQLiteDatabase p0 = global::Java.Lang.Object.GetObject<SQLiteDatabase> (native_p0, JniHandleOwnership.DoNotTransfer);
				// p1 and p2 arrive as plain ints and are forwarded after the database, in the same
				// order.
				__this.OnUpgrade (p0, p1, p2);
			}

			IntPtr id_onUpgrade;
			public unsafe void OnUpgrade (SQLiteDatabase p0, int p1, int p2)
			{
				if (id_onUpgrade == IntPtr.Zero)
					id_onUpgrade = JNIEnv.GetMethodID (class_ref, "onUpgrade", "(Landroid/database/sqlite/SQLiteDatabase;II)V");
				IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
				// Three slots hold the database reference followed by the two ints in parameter
				// order; only slot 0 holds a reference that needs deleting.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				JNIEnv.CallVoidMethod (Handle, id_onUpgrade, __args);
				// Only the database reference is released; the int slots hold values, not
				// references.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}
}
