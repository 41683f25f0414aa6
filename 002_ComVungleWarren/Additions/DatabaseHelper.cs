/*
 * Exposes a Java database helper class of the ad SDK to managed code, together with a nested
 * factory interface whose create, destroy and onUpgrade calls each take a SQLite database.
 */
using System;
using Android.Database.Sqlite;
using Android.Runtime;
using Java.Interop;

namespace Com.Vungle.Warren.Persistence
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.vungle.warren.persistence']/class[@name='DatabaseHelper']"
	[Register("com/vungle/warren/persistence/DatabaseHelper", DoNotGenerateAcw = true)]
	public partial class DatabaseHelper : Java.Lang.Object
	{
		/// <summary>
		/// Ties this type to its Java class name, and the overrides below read the class handle and
		/// the managed type from it.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers("com/vungle/warren/persistence/DatabaseHelper", typeof(DatabaseHelper));

		public override JniPeerMembers JniPeerMembers => _members;

		protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

		protected override Type ThresholdType => _members.ManagedPeerType;

		/// <summary>
		/// Wraps an existing Java reference, and transfer decides whether this object takes over
		/// that JNI handle.
		/// </summary>
		protected DatabaseHelper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.vungle.warren.persistence']/class[@name='DatabaseHelper.DatabaseFactory']"
		[Register("com/vungle/warren/persistence/DatabaseHelper$DatabaseFactory", "", "Com.Vungle.Warren.Persistence.DatabaseHelper/IDatabaseFactoryInvoker")]
		public partial interface IDatabaseFactory : IJavaObject, IDisposable
		{
			/// <summary>
			/// Each Register names the Java method, its JNI signature and the managed handler that
			/// connects Java calls to the invoker.
			/// </summary>
			[Register("create", "(Landroid/database/sqlite/SQLiteDatabase;)V", "GetCreate_Landroid_database_sqlite_SQLiteDatabase_Handler:Com.Vungle.Warren.Persistence.DatabaseHelper/IDatabaseFactoryInvoker, Salad.Advertising.Vungle.Binding")]
			void Create(SQLiteDatabase p0);

			[Register("destroy", "(Landroid/database/sqlite/SQLiteDatabase;)V", "GetDestroy_Landroid_database_sqlite_SQLiteDatabase_Handler:Com.Vungle.Warren.Persistence.DatabaseHelper/IDatabaseFactoryInvoker, Salad.Advertising.Vungle.Binding")]
			void Destroy(SQLiteDatabase p0);

			/// <summary>
			/// The signature, a SQLiteDatabase and two ints returning void, matches p0, p1 and p2.
			/// </summary>
			[Register("onUpgrade", "(Landroid/database/sqlite/SQLiteDatabase;II)V", "GetOnUpgrade_Landroid_database_sqlite_SQLiteDatabase_IIHandler:Com.Vungle.Warren.Persistence.DatabaseHelper/IDatabaseFactoryInvoker, Salad.Advertising.Vungle.Binding")]
			void OnUpgrade(SQLiteDatabase p0, int p1, int p2);
		}
	}
}
