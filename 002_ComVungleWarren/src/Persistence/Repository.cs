/*
 * Lets C# code drive a Java persistence repository through JNI, and lets Java call back into
 * managed subclasses. Each public member packs its arguments into JNI values, invokes the Java
 * method named by its __id string through the shared _members table, and wraps any returned Java
 * object in a managed peer. Queries return a FutureResult whose Get waits on a Java Future, while
 * the callback overloads of Load and Save report through ILoadCallback or ISaveCallback objects
 * instead. Each overridable member pairs with a static n_ method and a lazily built delegate for
 * calls coming from Java.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Vungle.Warren.Persistence {

	/// <java-name>
	/// com/vungle/warren/persistence/Repository
	/// </java-name>
	[global::Android.Runtime.Register ("com/vungle/warren/persistence/Repository", DoNotGenerateAcw=true)]
	public class Repository : global::Java.Lang.Object {

		// Metadata.xml XPath class reference: path="/api/package[@name='com.vungle.warren.persistence']/class[@name='Repository']"
		internal static new readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/vungle/warren/persistence/Repository", typeof (Repository));

		/// <summary>
		/// Exposes the Java class handle that _members resolved for Repository, the same value
		/// ThresholdClass returns; callers read it without deleting it, because _members keeps it
		/// for the life of the type.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Hands the shared peer-members table to the base class; every Invoke call below uses it
		/// to look up Java method IDs, keyed by the __id strings, and to cache them after the first
		/// use.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, this tells the runtime which Java class and managed type
		/// this wrapper stands for. The Invoke calls compare the instance's managed type with it:
		/// an exact match makes a normal virtual Java call, while a managed subclass gets a
		/// non-virtual call to this class's Java method, so a subclass override that calls base
		/// does not loop back into itself.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed half of the pair described above; a managed subclass of Repository differs from
		/// this type, and that difference is what switches dispatch to non-virtual.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime when a Java Repository object reaches C# without a managed peer: it
		/// wraps the existing reference, and transfer decides whether the wrapper takes over,
		/// copies or merely borrows that JNI reference.
		/// </summary>
		protected Repository (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// The signature reads as Context, Designer, ExecutorService, ExecutorService with a void
		/// return; p0 to p3 fill those slots in order, and a null argument is sent as Java null.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;Lcom/vungle/warren/persistence/Designer;Ljava/util/concurrent/ExecutorService;Ljava/util/concurrent/ExecutorService;)V", "")]
		public unsafe Repository (global::Android.Content.Context p0, global::Com.Vungle.Warren.Persistence.IDesigner p1, global::Java.Util.Concurrent.IExecutorService p2, global::Java.Util.Concurrent.IExecutorService p3) : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(Landroid/content/Context;Lcom/vungle/warren/persistence/Designer;Ljava/util/concurrent/ExecutorService;Ljava/util/concurrent/ExecutorService;)V";
			// A nonzero handle at this point means the Java object already exists, as when Java
			// itself constructed a managed subclass and the runtime is now building its peer, so
			// creating a second Java object must be skipped.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// The four argument slots live on the stack only for this call; each borrows the
			// existing Handle of its object, so no local reference is created here and none has to
			// be freed.
			JniArgumentValue* __args = stackalloc JniArgumentValue [4];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			__args [2] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
			__args [3] = new JniArgumentValue ((p3 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p3).Handle);
			// For the exact Repository type, StartCreateInstance allocates and constructs the Java
			// object in one step; for a managed subclass it only allocates the subclass's Java
			// class, and FinishCreateInstance then runs this constructor on it. SetHandle must sit
			// between the two so the peer is registered before the Java constructor can call back
			// into it.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
			// TransferLocalRef makes the peer take over the local reference from
			// StartCreateInstance as its own handle, so no separate DeleteLocalRef is needed.
			SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
		}

		/// <summary>
		/// Cache for the delegate that carries getValidPlacements calls from Java into managed
		/// code; it is built on first request and then shared by every instance.
		/// </summary>
		static Delegate cb_getValidPlacements;
		#pragma warning disable 0169
		/// <summary>
		/// Named as the handler in the Register attribute of ValidPlacements, so the runtime calls
		/// it when a managed subclass overrides that property; JNINativeWrapper.CreateDelegate
		/// wraps n_GetValidPlacements with the exception handling needed at the JNI boundary.
		/// </summary>
		static Delegate GetGetValidPlacementsHandler ()
		{
			if (cb_getValidPlacements == null)
				cb_getValidPlacements = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetValidPlacements);
			return cb_getValidPlacements;
		}

		/// <summary>
		/// Entry point Java calls on a subclass instance: it finds the managed peer for
		/// native__this without taking over the reference, which Java still owns, reads the virtual
		/// property so the override runs, and returns a new local reference that Java receives as
		/// the result.
		/// </summary>
		static IntPtr n_GetValidPlacements (IntPtr jnienv, IntPtr native__this)
		{
			Repository __this = global::Java.Lang.Object.GetObject<Repository> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ValidPlacements);
		}
		#pragma warning restore 0169

		/// <summary>
		/// Java getter getValidPlacements surfaced as a property; InvokeVirtualObjectMethod yields
		/// a local reference that GetObject wraps with TransferLocalRef, so the FutureResult
		/// wrapper owns it, and a null Java result gives a null wrapper.
		/// </summary>
		public virtual unsafe FutureResult ValidPlacements {
			[global::Android.Runtime.Register ("getValidPlacements", "()Lcom/vungle/warren/persistence/Repository$FutureResult;", "GetGetValidPlacementsHandler")]
			get {
				// Keys are the method name, a dot, then the JNI signature: here an empty parameter
				// list and a Repository$FutureResult return, where $ marks the nested Java class.
				const string __id = "getValidPlacements.()Lcom/vungle/warren/persistence/Repository$FutureResult;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<FutureResult> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate cache for clearAllData coming from Java; like the other cb_ fields it is filled
		/// lazily by its Get handler and never cleared.
		/// </summary>
		static Delegate cb_clearAllData;
		#pragma warning disable 0169
		static Delegate GetClearAllDataHandler ()
		{
			if (cb_clearAllData == null)
				cb_clearAllData = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ClearAllData);
			return cb_clearAllData;
		}

		/// <summary>
		/// Void path from Java into managed code: with no result to convert, it only resolves the
		/// peer and calls the virtual ClearAllData, so a subclass override decides whether base
		/// ClearAllData, and through it the Java method, also runs.
		/// </summary>
		static void n_ClearAllData (IntPtr jnienv, IntPtr native__this)
		{
			Repository __this = global::Java.Lang.Object.GetObject<Repository> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.ClearAllData ();
		}
		#pragma warning restore 0169

		[global::Android.Runtime.Register ("clearAllData", "()V", "GetClearAllDataHandler")]
		public virtual unsafe void ClearAllData ()
		{
			const string __id = "clearAllData.()V";
			// With no parameters, null is passed for the argument pointer; a Java exception thrown
			// by clearAllData surfaces from this call as a managed exception.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate cb_delete_Ljava_lang_Object_;
		#pragma warning disable 0169
		static Delegate GetDelete_Ljava_lang_Object_Handler ()
		{
			if (cb_delete_Ljava_lang_Object_ == null)
				cb_delete_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Delete_Ljava_lang_Object_);
			return cb_delete_Ljava_lang_Object_;
		}

		/// <summary>
		/// The argument arrives as a raw handle and is wrapped as a plain Java.Lang.Object, because
		/// the Java parameter is the erased generic T; an override must convert it to the expected
		/// type itself, for example with JavaCast.
		/// </summary>
		static void n_Delete_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Repository __this = global::Java.Lang.Object.GetObject<Repository> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.Delete (p0);
		}
		#pragma warning restore 0169

		/// <summary>
		/// The Java method is generic in T, and erasure leaves Object in the signature, so any Java
		/// object can be passed and nothing on the managed side checks it against T.
		/// </summary>
		[global::Android.Runtime.Register ("delete", "(Ljava/lang/Object;)V", "GetDelete_Ljava_lang_Object_Handler")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
		public virtual unsafe void Delete (global::Java.Lang.Object p0)
		{
			const string __id = "delete.(Ljava/lang/Object;)V";
			// ToLocalJniHandle creates a fresh local reference for the argument, which the finally
			// block releases even if the Java call throws; without that release, repeated calls on
			// a long-running thread would keep adding entries to the JNI local reference table.
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Delegate cache for deleteAdvertisement coming from Java, built once by the handler
		/// below.
		/// </summary>
		static Delegate cb_deleteAdvertisement_Ljava_lang_String_;
		#pragma warning disable 0169
		static Delegate GetDeleteAdvertisement_Ljava_lang_String_Handler ()
		{
			if (cb_deleteAdvertisement_Ljava_lang_String_ == null)
				cb_deleteAdvertisement_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_DeleteAdvertisement_Ljava_lang_String_);
			return cb_deleteAdvertisement_Ljava_lang_String_;
		}

		static void n_DeleteAdvertisement_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Repository __this = global::Java.Lang.Object.GetObject<Repository> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// The Java string is copied into a managed string without taking ownership of
			// native_p0, which stays under Java's control and is released by the JNI frame when
			// the call returns.
			string p0 = JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.DeleteAdvertisement (p0);
		}
		#pragma warning restore 0169

		[global::Android.Runtime.Register ("deleteAdvertisement", "(Ljava/lang/String;)V", "GetDeleteAdvertisement_Ljava_lang_String_Handler")]
		public virtual unsafe void DeleteAdvertisement (string p0)
		{
			const string __id = "deleteAdvertisement.(Ljava/lang/String;)V";
			// NewString makes a Java copy of the managed string as a local reference; it is freed
			// in finally because, unlike object arguments borrowed through Handle, it was created
			// just for this call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_findAdsForPlacement_Ljava_lang_String_;
		#pragma warning disable 0169
		static Delegate GetFindAdsForPlacement_Ljava_lang_String_Handler ()
		{
			if (cb_findAdsForPlacement_Ljava_lang_String_ == null)
				cb_findAdsForPlacement_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_FindAdsForPlacement_Ljava_lang_String_);
			return cb_findAdsForPlacement_Ljava_lang_String_;
		}

		/// <summary>
		/// String parameter, object result: the managed string goes to the virtual
		/// FindAdsForPlacement, and the FutureResult it returns becomes a new local reference for
		/// Java.
		/// </summary>
		static IntPtr n_FindAdsForPlacement_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Repository __this = global::Java.Lang.Object.GetObject<Repository> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.FindAdsForPlacement (p0));
		}
		#pragma warning restore 0169

		[global::Android.Runtime.Register ("findAdsForPlacement", "(Ljava/lang/String;)Lcom/vungle/warren/persistence/Repository$FutureResult;", "GetFindAdsForPlacement_Ljava_lang_String_Handler")]
		public virtual unsafe FutureResult FindAdsForPlacement (string p0)
		{
			const string __id = "findAdsForPlacement.(Ljava/lang/String;)Lcom/vungle/warren/persistence/Repository$FutureResult;";
			// Returns a FutureResult rather than the ads themselves; callers reach the data
			// through Get on the result, which waits for the Java side to finish.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The result's local reference passes to the wrapper through TransferLocalRef
				// before finally runs, so only the argument string is deleted there.
				return global::Java.Lang.Object.GetObject<FutureResult> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_getAdvertisementAssetDirectory_Ljava_lang_String_;
		#pragma warning disable 0169
		static Delegate GetGetAdvertisementAssetDirectory_Ljava_lang_String_Handler ()
		{
			if (cb_getAdvertisementAssetDirectory_Ljava_lang_String_ == null)
				cb_getAdvertisementAssetDirectory_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetAdvertisementAssetDirectory_Ljava_lang_String_);
			return cb_getAdvertisementAssetDirectory_Ljava_lang_String_;
		}

		/// <summary>
		/// Same shape as n_FindAdsForPlacement: the string argument is copied, the override is
		/// called, and its FutureResult is returned to Java as a local reference.
		/// </summary>
		static IntPtr n_GetAdvertisementAssetDirectory_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Repository __this = global::Java.Lang.Object.GetObject<Repository> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetAdvertisementAssetDirectory (p0));
		}
		#pragma warning restore 0169

		[global::Android.Runtime.Register ("getAdvertisementAssetDirectory", "(Ljava/lang/String;)Lcom/vungle/warren/persistence/Repository$FutureResult;", "GetGetAdvertisementAssetDirectory_Ljava_lang_String_Handler")]
		public virtual unsafe FutureResult GetAdvertisementAssetDirectory (string p0)
		{
			const string __id = "getAdvertisementAssetDirectory.(Ljava/lang/String;)Lcom/vungle/warren/persistence/Repository$FutureResult;";
			// Also delivered as a FutureResult; Get returns a Java.Lang.Object that the caller
			// converts to the concrete Java type, and the argument string is released in finally
			// as in the other string-taking methods.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<FutureResult> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_init;
		#pragma warning disable 0169
		static Delegate GetInitHandler ()
		{
			if (cb_init == null)
				cb_init = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Init);
			return cb_init;
		}

		/// <summary>
		/// Forwards a Java call of init to the virtual Init, so a managed subclass can run its own
		/// code at that point.
		/// </summary>
		static void n_Init (IntPtr jnienv, IntPtr native__this)
		{
			Repository __this = global::Java.Lang.Object.GetObject<Repository> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.Init ();
		}
		#pragma warning restore 0169

		[global::Android.Runtime.Register ("init", "()V", "GetInitHandler")]
		public virtual unsafe void Init ()
		{
			const string __id = "init.()V";
			// No arguments and no result, so nothing is allocated or released around the call.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate cb_load_Ljava_lang_String_Ljava_lang_Class_;
		#pragma warning disable 0169
		static Delegate GetLoad_Ljava_lang_String_Ljava_lang_Class_Handler ()
		{
			if (cb_load_Ljava_lang_String_Ljava_lang_Class_ == null)
				cb_load_Ljava_lang_String_Ljava_lang_Class_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Load_Ljava_lang_String_Ljava_lang_Class_);
			return cb_load_Ljava_lang_String_Ljava_lang_Class_;
		}

		/// <summary>
		/// Each parameter is converted by its kind: the String becomes a managed copy and the Class
		/// becomes a Java.Lang.Class peer, neither taking ownership of the incoming reference.
		/// </summary>
		static IntPtr n_Load_Ljava_lang_String_Ljava_lang_Class_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			Repository __this = global::Java.Lang.Object.GetObject<Repository> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Class p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Load (p0, p1));
		}
		#pragma warning restore 0169

		/// <summary>
		/// Because T is erased, the Class argument p1 is the only place the element type reaches
		/// the Java method; the FutureResult's Get later returns the loaded value as
		/// Java.Lang.Object.
		/// </summary>
		[global::Android.Runtime.Register ("load", "(Ljava/lang/String;Ljava/lang/Class;)Lcom/vungle/warren/persistence/Repository$FutureResult;", "GetLoad_Ljava_lang_String_Ljava_lang_Class_Handler")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
		public virtual unsafe FutureResult Load (string p0, global::Java.Lang.Class p1)
		{
			const string __id = "load.(Ljava/lang/String;Ljava/lang/Class;)Lcom/vungle/warren/persistence/Repository$FutureResult;";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				// The Class argument is borrowed through its Handle rather than given its own
				// local reference, so only native_p0 is released in finally.
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<FutureResult> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_load_Ljava_lang_String_Ljava_lang_Class_Lcom_vungle_warren_persistence_Repository_LoadCallback_;
		#pragma warning disable 0169
		static Delegate GetLoad_Ljava_lang_String_Ljava_lang_Class_Lcom_vungle_warren_persistence_Repository_LoadCallback_Handler ()
		{
			if (cb_load_Ljava_lang_String_Ljava_lang_Class_Lcom_vungle_warren_persistence_Repository_LoadCallback_ == null)
				cb_load_Ljava_lang_String_Ljava_lang_Class_Lcom_vungle_warren_persistence_Repository_LoadCallback_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Load_Ljava_lang_String_Ljava_lang_Class_Lcom_vungle_warren_persistence_Repository_LoadCallback_);
			return cb_load_Ljava_lang_String_Ljava_lang_Class_Lcom_vungle_warren_persistence_Repository_LoadCallback_;
		}

		static void n_Load_Ljava_lang_String_Ljava_lang_Class_Lcom_vungle_warren_persistence_Repository_LoadCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			Repository __this = global::Java.Lang.Object.GetObject<Repository> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Class p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// The callback arrives as a handle and is resolved as ILoadCallback; if it is a Java
			// object with no managed peer, the runtime builds an ILoadCallbackInvoker, as named in
			// the interface's Register attribute.
			ILoadCallback p2 = global::Java.Lang.Object.GetObject<ILoadCallback> (native_p2, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.Load (p0, p1, p2);
		}
		#pragma warning restore 0169

		/// <summary>
		/// Void overload: the result reaches p2.OnLoaded instead of coming back from this call. p2
		/// is passed by its existing handle; for a managed ILoadCallback implementation that handle
		/// belongs to its Java-side peer, which is how Java can call back into it.
		/// </summary>
		[global::Android.Runtime.Register ("load", "(Ljava/lang/String;Ljava/lang/Class;Lcom/vungle/warren/persistence/Repository$LoadCallback;)V", "GetLoad_Ljava_lang_String_Ljava_lang_Class_Lcom_vungle_warren_persistence_Repository_LoadCallback_Handler")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
		public virtual unsafe void Load (string p0, global::Java.Lang.Class p1, ILoadCallback p2)
		{
			const string __id = "load.(Ljava/lang/String;Ljava/lang/Class;Lcom/vungle/warren/persistence/Repository$LoadCallback;)V";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// A null p2 is sent as Java null, like every other borrowed object argument in
				// this class.
				__args [2] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_loadAll_Ljava_lang_Class_;
		#pragma warning disable 0169
		static Delegate GetLoadAll_Ljava_lang_Class_Handler ()
		{
			if (cb_loadAll_Ljava_lang_Class_ == null)
				cb_loadAll_Ljava_lang_Class_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_LoadAll_Ljava_lang_Class_);
			return cb_loadAll_Ljava_lang_Class_;
		}

		/// <summary>
		/// The Class argument is wrapped as a Java.Lang.Class peer and handed to the virtual
		/// LoadAll, whose FutureResult goes back to Java as a new local reference.
		/// </summary>
		static IntPtr n_LoadAll_Ljava_lang_Class_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Repository __this = global::Java.Lang.Object.GetObject<Repository> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Class p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.LoadAll (p0));
		}
		#pragma warning restore 0169

		[global::Android.Runtime.Register ("loadAll", "(Ljava/lang/Class;)Lcom/vungle/warren/persistence/Repository$FutureResult;", "GetLoadAll_Ljava_lang_Class_Handler")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
		public virtual unsafe FutureResult LoadAll (global::Java.Lang.Class p0)
		{
			const string __id = "loadAll.(Ljava/lang/Class;)Lcom/vungle/warren/persistence/Repository$FutureResult;";
			// Only the borrowed Class handle is passed, so no local reference is created and no
			// try/finally is needed, unlike the string-taking methods.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<FutureResult> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_loadAllReportToSend;
		#pragma warning disable 0169
		static Delegate GetLoadAllReportToSendHandler ()
		{
			if (cb_loadAllReportToSend == null)
				cb_loadAllReportToSend = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_LoadAllReportToSend);
			return cb_loadAllReportToSend;
		}

		/// <summary>
		/// No arguments: it resolves the peer, calls the virtual LoadAllReportToSend and returns
		/// its result as a local reference.
		/// </summary>
		static IntPtr n_LoadAllReportToSend (IntPtr jnienv, IntPtr native__this)
		{
			Repository __this = global::Java.Lang.Object.GetObject<Repository> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.LoadAllReportToSend ());
		}
		#pragma warning restore 0169

		[global::Android.Runtime.Register ("loadAllReportToSend", "()Lcom/vungle/warren/persistence/Repository$FutureResult;", "GetLoadAllReportToSendHandler")]
		public virtual unsafe FutureResult LoadAllReportToSend ()
		{
			const string __id = "loadAllReportToSend.()Lcom/vungle/warren/persistence/Repository$FutureResult;";
			// A null argument pointer and a TransferLocalRef wrap of the result, the same pattern
			// the other argument-less queries use.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<FutureResult> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_loadReadyOrFailedReportToSend;
		#pragma warning disable 0169
		static Delegate GetLoadReadyOrFailedReportToSendHandler ()
		{
			if (cb_loadReadyOrFailedReportToSend == null)
				cb_loadReadyOrFailedReportToSend = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_LoadReadyOrFailedReportToSend);
			return cb_loadReadyOrFailedReportToSend;
		}

		/// <summary>
		/// Java-to-managed path for loadReadyOrFailedReportToSend; the override's FutureResult
		/// becomes a local reference owned by the Java caller.
		/// </summary>
		static IntPtr n_LoadReadyOrFailedReportToSend (IntPtr jnienv, IntPtr native__this)
		{
			Repository __this = global::Java.Lang.Object.GetObject<Repository> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.LoadReadyOrFailedReportToSend ());
		}
		#pragma warning restore 0169

		[global::Android.Runtime.Register ("loadReadyOrFailedReportToSend", "()Lcom/vungle/warren/persistence/Repository$FutureResult;", "GetLoadReadyOrFailedReportToSendHandler")]
		public virtual unsafe FutureResult LoadReadyOrFailedReportToSend ()
		{
			const string __id = "loadReadyOrFailedReportToSend.()Lcom/vungle/warren/persistence/Repository$FutureResult;";
			// Distinct from LoadAllReportToSend only in the Java method it names; the managed side
			// does the same work for both.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<FutureResult> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_loadValidPlacements;
		#pragma warning disable 0169
		static Delegate GetLoadValidPlacementsHandler ()
		{
			if (cb_loadValidPlacements == null)
				cb_loadValidPlacements = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_LoadValidPlacements);
			return cb_loadValidPlacements;
		}

		static IntPtr n_LoadValidPlacements (IntPtr jnienv, IntPtr native__this)
		{
			Repository __this = global::Java.Lang.Object.GetObject<Repository> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.LoadValidPlacements ());
		}
		#pragma warning restore 0169

		/// <summary>
		/// Separate Java method from getValidPlacements behind the ValidPlacements property; the
		/// two have different __id keys and handlers, so a subclass can override each
		/// independently.
		/// </summary>
		[global::Android.Runtime.Register ("loadValidPlacements", "()Lcom/vungle/warren/persistence/Repository$FutureResult;", "GetLoadValidPlacementsHandler")]
		public virtual unsafe FutureResult LoadValidPlacements ()
		{
			const string __id = "loadValidPlacements.()Lcom/vungle/warren/persistence/Repository$FutureResult;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<FutureResult> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_save_Ljava_lang_Object_;
		#pragma warning disable 0169
		static Delegate GetSave_Ljava_lang_Object_Handler ()
		{
			if (cb_save_Ljava_lang_Object_ == null)
				cb_save_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Save_Ljava_lang_Object_);
			return cb_save_Ljava_lang_Object_;
		}

		/// <summary>
		/// The erased T argument arrives as a plain Java.Lang.Object and is handed to the virtual
		/// Save unchanged.
		/// </summary>
		static void n_Save_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Repository __this = global::Java.Lang.Object.GetObject<Repository> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.Save (p0);
		}
		#pragma warning restore 0169

		[global::Android.Runtime.Register ("save", "(Ljava/lang/Object;)V", "GetSave_Ljava_lang_Object_Handler")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
		public virtual unsafe void Save (global::Java.Lang.Object p0)
		{
			const string __id = "save.(Ljava/lang/Object;)V";
			// As in Delete, the argument gets its own local reference that finally releases
			// whether or not Java throws.
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_save_Ljava_lang_Object_Lcom_vungle_warren_persistence_Repository_SaveCallback_;
		#pragma warning disable 0169
		static Delegate GetSave_Ljava_lang_Object_Lcom_vungle_warren_persistence_Repository_SaveCallback_Handler ()
		{
			if (cb_save_Ljava_lang_Object_Lcom_vungle_warren_persistence_Repository_SaveCallback_ == null)
				cb_save_Ljava_lang_Object_Lcom_vungle_warren_persistence_Repository_SaveCallback_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_Save_Ljava_lang_Object_Lcom_vungle_warren_persistence_Repository_SaveCallback_);
			return cb_save_Ljava_lang_Object_Lcom_vungle_warren_persistence_Repository_SaveCallback_;
		}

		static void n_Save_Ljava_lang_Object_Lcom_vungle_warren_persistence_Repository_SaveCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			Repository __this = global::Java.Lang.Object.GetObject<Repository> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// The save callback is resolved the same way as the load callback in n_Load, with
			// ISaveCallbackInvoker covering Java objects that have no managed peer.
			ISaveCallback p1 = global::Java.Lang.Object.GetObject<ISaveCallback> (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.Save (p0, p1);
		}
		#pragma warning restore 0169

		[global::Android.Runtime.Register ("save", "(Ljava/lang/Object;Lcom/vungle/warren/persistence/Repository$SaveCallback;)V", "GetSave_Ljava_lang_Object_Lcom_vungle_warren_persistence_Repository_SaveCallback_Handler")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
		public virtual unsafe void Save (global::Java.Lang.Object p0, ISaveCallback p1)
		{
			const string __id = "save.(Ljava/lang/Object;Lcom/vungle/warren/persistence/Repository$SaveCallback;)V";
			// p0 gets its own local reference, freed in finally; p1 is borrowed through Handle, so
			// the callback object is neither copied nor released here and stays with the caller.
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_setValidPlacements_Ljava_util_List_;
		#pragma warning disable 0169
		static Delegate GetSetValidPlacements_Ljava_util_List_Handler ()
		{
			if (cb_setValidPlacements_Ljava_util_List_ == null)
				cb_setValidPlacements_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetValidPlacements_Ljava_util_List_);
			return cb_setValidPlacements_Ljava_util_List_;
		}

		static void n_SetValidPlacements_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Repository __this = global::Java.Lang.Object.GetObject<Repository> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// JavaList.FromJniHandle presents the incoming java.util.List as an IList of Placement
			// without taking ownership of the reference, so the override sees the Java list Java
			// passed.
			IList<global::Com.Vungle.Warren.Model.Placement> p0 = global::Android.Runtime.JavaList<global::Com.Vungle.Warren.Model.Placement>.FromJniHandle (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.SetValidPlacements (p0);
		}
		#pragma warning restore 0169

		[global::Android.Runtime.Register ("setValidPlacements", "(Ljava/util/List;)V", "GetSetValidPlacements_Ljava_util_List_Handler")]
		public virtual unsafe void SetValidPlacements (IList<global::Com.Vungle.Warren.Model.Placement> p0)
		{
			const string __id = "setValidPlacements.(Ljava/util/List;)V";
			// JavaList.ToLocalJniHandle turns the managed list into a local reference to a Java
			// list, which finally releases once setValidPlacements returns.
			IntPtr native_p0 = global::Android.Runtime.JavaList<global::Com.Vungle.Warren.Model.Placement>.ToLocalJniHandle (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_updateAndSaveReportState_Ljava_lang_String_Ljava_lang_String_II;
		#pragma warning disable 0169
		static Delegate GetUpdateAndSaveReportState_Ljava_lang_String_Ljava_lang_String_IIHandler ()
		{
			if (cb_updateAndSaveReportState_Ljava_lang_String_Ljava_lang_String_II == null)
				cb_updateAndSaveReportState_Ljava_lang_String_Ljava_lang_String_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, int, int>) n_UpdateAndSaveReportState_Ljava_lang_String_Ljava_lang_String_II);
			return cb_updateAndSaveReportState_Ljava_lang_String_Ljava_lang_String_II;
		}

		/// <summary>
		/// The two ints arrive as plain values and pass through unchanged; only the two strings
		/// need conversion before the virtual call.
		/// </summary>
		static void n_UpdateAndSaveReportState_Ljava_lang_String_Ljava_lang_String_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2, int p3)
		{
			Repository __this = global::Java.Lang.Object.GetObject<Repository> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.UpdateAndSaveReportState (p0, p1, p2, p3);
		}
		#pragma warning restore 0169

		[global::Android.Runtime.Register ("updateAndSaveReportState", "(Ljava/lang/String;Ljava/lang/String;II)V", "GetUpdateAndSaveReportState_Ljava_lang_String_Ljava_lang_String_IIHandler")]
		public virtual unsafe void UpdateAndSaveReportState (string p0, string p1, int p2, int p3)
		{
			// The signature reads as String, String, int, int with a void return, matching p0 to
			// p3 in order; swapping two slots below would swap the values Java sees.
			const string __id = "updateAndSaveReportState.(Ljava/lang/String;Ljava/lang/String;II)V";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				// p2 and p3 are copied by value into their slots, so unlike the strings they need
				// no cleanup.
				__args [2] = new JniArgumentValue (p2);
				__args [3] = new JniArgumentValue (p3);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Both strings were created by NewString for this call, so each is released here,
				// the second even if deleting the first does nothing.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <java-name>
		/// com/vungle/warren/persistence/Repository$FutureResult
		/// </java-name>
		[global::Android.Runtime.Register ("com/vungle/warren/persistence/Repository$FutureResult", DoNotGenerateAcw=true)]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
		public class FutureResult : global::Java.Lang.Object, global::Java.Util.Concurrent.IFuture {

			// Metadata.xml XPath class reference: path="/api/package[@name='com.vungle.warren.persistence']/class[@name='Repository.FutureResult']"
			internal static new readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/vungle/warren/persistence/Repository$FutureResult", typeof (FutureResult));

			// FutureResult peer: a Java class that implements java.util.concurrent.Future and is
			// built from another Future; this handle is its Java class, and the members below
			// forward Future's methods through the same Invoke pattern as Repository.
			internal static IntPtr class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			// Lets the runtime wrap a FutureResult that Java created, which is how every
			// FutureResult returned by Repository's queries gets its managed wrapper.
			protected FutureResult (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			[global::Android.Runtime.Register (".ctor", "(Ljava/util/concurrent/Future;)V", "")]
			public unsafe FutureResult (global::Java.Util.Concurrent.IFuture p0) : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
			{
				// Java constructor taking a Future; it uses the same start, set-handle and finish
				// sequence as Repository's constructor, including the early return when a Java
				// object already exists.
				const string __id = "(Ljava/util/concurrent/Future;)V";
				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
					return;

				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			}

			static Delegate cb_isCancelled;
			#pragma warning disable 0169
			static Delegate GetIsCancelledHandler ()
			{
				if (cb_isCancelled == null)
					cb_isCancelled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsCancelled);
				return cb_isCancelled;
			}

			// Returns a managed bool that the JNI layer hands back to Java as a jboolean.
			static bool n_IsCancelled (IntPtr jnienv, IntPtr native__this)
			{
				FutureResult __this = global::Java.Lang.Object.GetObject<FutureResult> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
				return __this.IsCancelled;
			}
			#pragma warning restore 0169

			public virtual unsafe bool IsCancelled {
				[global::Android.Runtime.Register ("isCancelled", "()Z", "GetIsCancelledHandler")]
				get {
					// InvokeVirtualBooleanMethod returns the value directly, so no reference has
					// to be wrapped or released.
					const string __id = "isCancelled.()Z";
					return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				}
			}

			static Delegate cb_isDone;
			#pragma warning disable 0169
			static Delegate GetIsDoneHandler ()
			{
				if (cb_isDone == null)
					cb_isDone = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsDone);
				return cb_isDone;
			}

			static bool n_IsDone (IntPtr jnienv, IntPtr native__this)
			{
				FutureResult __this = global::Java.Lang.Object.GetObject<FutureResult> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
				return __this.IsDone;
			}
			#pragma warning restore 0169

			// Polling alternative to Get: under the Future contract it is true once the work has
			// completed, failed or been cancelled, and then Get returns or throws without waiting.
			public virtual unsafe bool IsDone {
				[global::Android.Runtime.Register ("isDone", "()Z", "GetIsDoneHandler")]
				get {
					const string __id = "isDone.()Z";
					return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				}
			}

			static Delegate cb_cancel_Z;
			#pragma warning disable 0169
			static Delegate GetCancel_ZHandler ()
			{
				if (cb_cancel_Z == null)
					cb_cancel_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, bool>) n_Cancel_Z);
				return cb_cancel_Z;
			}

			// The boolean argument and result cross JNI as values, so the override gets and
			// returns plain bools.
			static bool n_Cancel_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				FutureResult __this = global::Java.Lang.Object.GetObject<FutureResult> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
				return __this.Cancel (p0);
			}
			#pragma warning restore 0169

			[global::Android.Runtime.Register ("cancel", "(Z)Z", "GetCancel_ZHandler")]
			public virtual unsafe bool Cancel (bool p0)
			{
				// p0 is Future's mayInterruptIfRunning flag; the result is false when the work
				// cannot be cancelled, typically because it has already completed.
				const string __id = "cancel.(Z)Z";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			}

			static Delegate cb_get;
			#pragma warning disable 0169
			static Delegate GetGetHandler ()
			{
				if (cb_get == null)
					cb_get = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Get);
				return cb_get;
			}

			static IntPtr n_Get (IntPtr jnienv, IntPtr native__this)
			{
				FutureResult __this = global::Java.Lang.Object.GetObject<FutureResult> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
				// Returns the override's result to Java as a new local reference, erased to
				// Object.
				return JNIEnv.ToLocalJniHandle (__this.Get ());
			}
			#pragma warning restore 0169

			[global::Android.Runtime.Register ("get", "()Ljava/lang/Object;", "GetGetHandler")]
			public virtual unsafe global::Java.Lang.Object Get ()
			{
				// Blocks the calling thread until the Java result is ready, so calling it on the
				// main thread stalls the UI until then; a failed or cancelled task surfaces here
				// as a managed exception, and the value comes back as Java.Lang.Object for the
				// caller to convert.
				const string __id = "get.()Ljava/lang/Object;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}

			static Delegate cb_get_JLjava_util_concurrent_TimeUnit_;
			#pragma warning disable 0169
			static Delegate GetGet_JLjava_util_concurrent_TimeUnit_Handler ()
			{
				if (cb_get_JLjava_util_concurrent_TimeUnit_ == null)
					cb_get_JLjava_util_concurrent_TimeUnit_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, IntPtr, IntPtr>) n_Get_JLjava_util_concurrent_TimeUnit_);
				return cb_get_JLjava_util_concurrent_TimeUnit_;
			}

			static IntPtr n_Get_JLjava_util_concurrent_TimeUnit_ (IntPtr jnienv, IntPtr native__this, long p0, IntPtr native_p1)
			{
				FutureResult __this = global::Java.Lang.Object.GetObject<FutureResult> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
				// The long timeout passes as a value; the TimeUnit arrives as a handle and is
				// resolved to its peer without taking ownership.
				global::Java.Util.Concurrent.TimeUnit p1 = global::Java.Lang.Object.GetObject<global::Java.Util.Concurrent.TimeUnit> (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Get (p0, p1));
			}
			#pragma warning restore 0169

			[global::Android.Runtime.Register ("get", "(JLjava/util/concurrent/TimeUnit;)Ljava/lang/Object;", "GetGet_JLjava_util_concurrent_TimeUnit_Handler")]
			public virtual unsafe global::Java.Lang.Object Get (long p0, global::Java.Util.Concurrent.TimeUnit p1)
			{
				// Waits at most p0 units of p1: Get(500, TimeUnit.Milliseconds) waits up to half a
				// second, and if the result is still missing then Java throws a TimeoutException,
				// which surfaces here as a managed exception.
				const string __id = "get.(JLjava/util/concurrent/TimeUnit;)Ljava/lang/Object;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <java-name>
		/// com/vungle/warren/persistence/Repository$LoadCallback
		/// </java-name>
		[global::Android.Runtime.Register ("com/vungle/warren/persistence/Repository$LoadCallback", "", "Com.Vungle.Warren.Persistence.Repository/ILoadCallbackInvoker")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
		public interface ILoadCallback : global::Android.Runtime.IJavaObject {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.persistence']/class[@name='Repository.LoadCallback']/method[@name='onLoaded' and count(parameter)=1 and parameter[1][@type='T']]"
			[global::Android.Runtime.Register ("onLoaded", "(Ljava/lang/Object;)V", "GetOnLoaded_Ljava_lang_Object_Handler:Com.Vungle.Warren.Persistence.Repository/ILoadCallbackInvoker, Salad.Advertising.Vungle.Binding")]
			void OnLoaded (global::Java.Lang.Object p0);

		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.vungle.warren.persistence']/class[@name='Repository.LoadCallback']"
		[global::Android.Runtime.Register ("com/vungle/warren/persistence/Repository$LoadCallback", DoNotGenerateAcw=true)]
		internal class ILoadCallbackInvoker : global::Java.Lang.Object, ILoadCallback {
			/// <summary>
			/// Plain JniPeerMembers bound to the LoadCallback interface name; its class handle
			/// feeds java_class_ref for the instance check in Validate.
			/// </summary>
			internal static new readonly global::Java.Interop.JniPeerMembers _members = new global::Java.Interop.JniPeerMembers ("com/vungle/warren/persistence/Repository$LoadCallback", typeof (ILoadCallbackInvoker));

			/// <summary>
			/// Handle to the LoadCallback interface itself, used only by Validate; the per-instance
			/// class_ref below holds the object's concrete class instead.
			/// </summary>
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Returns the concrete Java class captured in the constructor rather than the
			/// interface, since any object behind this invoker belongs to some implementing class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Global reference to the wrapped object's runtime class: created in the constructor,
			/// deleted in Dispose, and used to look up the onLoaded method ID.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Resolves a handle to an ILoadCallback, returning an existing managed peer when one
			/// is registered and otherwise building an invoker around it.
			/// </summary>
			public static ILoadCallback GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<ILoadCallback> (handle, transfer);
			}

			/// <summary>
			/// Runs before the base constructor takes the handle, so an object that does not
			/// implement LoadCallback is rejected with an InvalidCastException naming both types,
			/// instead of yielding a wrapper whose calls would fail later.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.vungle.warren.persistence.Repository.LoadCallback"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// Releases the global class reference before the base class releases the object
				// handle; zeroing the field makes a second Dispose skip the delete.
				if (this.class_ref != IntPtr.Zero)
					global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public ILoadCallbackInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference that lives only as long as the current
				// native frame; NewGlobalRef makes a copy that outlives it, and the local one is
				// freed at once.
				IntPtr local_ref  = global::Android.Runtime.JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				this.class_ref    = global::Android.Runtime.JNIEnv.NewGlobalRef (local_ref);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Serves the opposite direction: when a managed class implements ILoadCallback, Java
			/// calls its onLoaded through this delegate, which the interface's Register attribute
			/// locates by naming the handler and this invoker type.
			/// </summary>
			static Delegate cb_onLoaded_Ljava_lang_Object_;
			#pragma warning disable 0169
			static Delegate GetOnLoaded_Ljava_lang_Object_Handler ()
			{
				if (cb_onLoaded_Ljava_lang_Object_ == null)
					cb_onLoaded_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnLoaded_Ljava_lang_Object_);
				return cb_onLoaded_Ljava_lang_Object_;
			}

			static void n_OnLoaded_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				// Resolves the managed ILoadCallback implementation behind native__this and
				// forwards the erased T value to it as Java.Lang.Object.
				global::Com.Vungle.Warren.Persistence.Repository.ILoadCallback __this = global::Java.Lang.Object.GetObject<global::Com.Vungle.Warren.Persistence.Repository.ILoadCallback> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
				global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
				__this.OnLoaded (p0);
			}
			#pragma warning restore 0169

			/// <summary>
			/// Per-instance cache of the onLoaded method ID; zero means it has not been looked up
			/// yet, and once resolved against class_ref it is reused for later calls.
			/// </summary>
			IntPtr id_onLoaded_Ljava_lang_Object_;
			public unsafe void OnLoaded (global::Java.Lang.Object p0)
			{
				if (id_onLoaded_Ljava_lang_Object_ == IntPtr.Zero)
					id_onLoaded_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "onLoaded", "(Ljava/lang/Object;)V");

				// The payload gets its own local reference, passed in a JValue to a direct
				// CallVoidMethod on the wrapped object and deleted after the call returns.
				IntPtr native_p0 = global::Android.Runtime.JNIEnv.ToLocalJniHandle (p0);
				global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [1];
				__args [0] = new global::Android.Runtime.JValue (native_p0);
				global::Android.Runtime.JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onLoaded_Ljava_lang_Object_, __args);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}

		}

		/// <java-name>
		/// com/vungle/warren/persistence/Repository$SaveCallback
		/// </java-name>
		[global::Android.Runtime.Register ("com/vungle/warren/persistence/Repository$SaveCallback", "", "Com.Vungle.Warren.Persistence.Repository/ISaveCallbackInvoker")]
		public interface ISaveCallback : global::Android.Runtime.IJavaObject {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.persistence']/class[@name='Repository.SaveCallback']/method[@name='onSaved' and count(parameter)=0]"
			[global::Android.Runtime.Register ("onSaved", "()V", "GetOnSavedHandler:Com.Vungle.Warren.Persistence.Repository/ISaveCallbackInvoker, Salad.Advertising.Vungle.Binding")]
			void OnSaved ();

		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.vungle.warren.persistence']/class[@name='Repository.SaveCallback']"
		[global::Android.Runtime.Register ("com/vungle/warren/persistence/Repository$SaveCallback", DoNotGenerateAcw=true)]
		internal class ISaveCallbackInvoker : global::Java.Lang.Object, ISaveCallback {
			/// <summary>
			/// Same layout as ILoadCallbackInvoker, bound to the SaveCallback interface, whose only
			/// method takes no arguments.
			/// </summary>
			internal static new readonly global::Java.Interop.JniPeerMembers _members = new global::Java.Interop.JniPeerMembers ("com/vungle/warren/persistence/Repository$SaveCallback", typeof (ISaveCallbackInvoker));

			/// <summary>
			/// Interface class handle checked against incoming objects in Validate.
			/// </summary>
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				// Uses the object's concrete class from class_ref, as the load invoker does.
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Global reference to the wrapped object's class, owned by this invoker and released
			/// in Dispose.
			/// </summary>
			IntPtr class_ref;

			public static ISaveCallback GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<ISaveCallback> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				// Rejects a handle whose object is not a SaveCallback before the base constructor
				// stores it.
				if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.vungle.warren.persistence.Repository.SaveCallback"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// Deletes the global class reference once and clears it, then lets the base class
				// release the object handle.
				if (this.class_ref != IntPtr.Zero)
					global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public ISaveCallbackInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// Turns the short-lived local class reference into a global one, so class_ref
				// stays valid for later OnSaved calls from any frame.
				IntPtr local_ref  = global::Android.Runtime.JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				this.class_ref    = global::Android.Runtime.JNIEnv.NewGlobalRef (local_ref);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate cb_onSaved;
			#pragma warning disable 0169
			/// <summary>
			/// Lazily builds the delegate Java uses to call onSaved on a managed ISaveCallback
			/// implementation.
			/// </summary>
			static Delegate GetOnSavedHandler ()
			{
				if (cb_onSaved == null)
					cb_onSaved = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnSaved);
				return cb_onSaved;
			}

			static void n_OnSaved (IntPtr jnienv, IntPtr native__this)
			{
				// No arguments to convert: it resolves the managed implementation and calls
				// OnSaved.
				global::Com.Vungle.Warren.Persistence.Repository.ISaveCallback __this = global::Java.Lang.Object.GetObject<global::Com.Vungle.Warren.Persistence.Repository.ISaveCallback> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
				__this.OnSaved ();
			}
			#pragma warning restore 0169

			/// <summary>
			/// Lazily resolved onSaved method ID; zero means it has not been looked up yet.
			/// </summary>
			IntPtr id_onSaved;
			public unsafe void OnSaved ()
			{
				if (id_onSaved == IntPtr.Zero)
					id_onSaved = JNIEnv.GetMethodID (class_ref, "onSaved", "()V");
				// With no arguments, the CallVoidMethod overload without an argument array is
				// used, and nothing needs releasing afterwards.
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onSaved);
			}

		}

		/// <java-name>
		/// com/vungle/warren/persistence/Repository$VungleDatabaseCreator
		/// </java-name>
		[global::Android.Runtime.Register ("com/vungle/warren/persistence/Repository$VungleDatabaseCreator", DoNotGenerateAcw=true)]
		public class VungleDatabaseCreator : global::Java.Lang.Object, global::Com.Vungle.Warren.Persistence.DatabaseHelper.IDatabaseFactory {

			// Metadata.xml XPath class reference: path="/api/package[@name='com.vungle.warren.persistence']/class[@name='Repository.VungleDatabaseCreator']"
			internal static new readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/vungle/warren/persistence/Repository$VungleDatabaseCreator", typeof (VungleDatabaseCreator));

			/// <summary>
			/// Handle of the database-creator class, a peer that implements
			/// DatabaseHelper.IDatabaseFactory; its create, destroy and onUpgrade methods each
			/// receive an Android SQLiteDatabase, and its constructor takes only a Context.
			/// </summary>
			internal static IntPtr class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps a database creator that Java created, following the same ownership rules as
			/// Repository's protected constructor.
			/// </summary>
			protected VungleDatabaseCreator (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;)V", "")]
			public unsafe VungleDatabaseCreator (global::Android.Content.Context p0) : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
			{
				// Signature is a single Context with a void return; a null Context is sent as Java
				// null.
				const string __id = "(Landroid/content/Context;)V";
				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
					return;

				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			}

			/// <summary>
			/// Delegate cache for create coming from Java, used when a managed subclass overrides
			/// Create.
			/// </summary>
			static Delegate cb_create_Landroid_database_sqlite_SQLiteDatabase_;
			#pragma warning disable 0169
			static Delegate GetCreate_Landroid_database_sqlite_SQLiteDatabase_Handler ()
			{
				if (cb_create_Landroid_database_sqlite_SQLiteDatabase_ == null)
					cb_create_Landroid_database_sqlite_SQLiteDatabase_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Create_Landroid_database_sqlite_SQLiteDatabase_);
				return cb_create_Landroid_database_sqlite_SQLiteDatabase_;
			}

			static void n_Create_Landroid_database_sqlite_SQLiteDatabase_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				VungleDatabaseCreator __this = global::Java.Lang.Object.GetObject<VungleDatabaseCreator> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
				// The SQLiteDatabase handle is resolved to its Android.Database.Sqlite peer
				// without taking ownership, so the database stays owned by the code that passed it
				// in.
				global::Android.Database.Sqlite.SQLiteDatabase p0 = global::Java.Lang.Object.GetObject<global::Android.Database.Sqlite.SQLiteDatabase> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
				__this.Create (p0);
			}
			#pragma warning restore 0169

			[global::Android.Runtime.Register ("create", "(Landroid/database/sqlite/SQLiteDatabase;)V", "GetCreate_Landroid_database_sqlite_SQLiteDatabase_Handler")]
			public virtual unsafe void Create (global::Android.Database.Sqlite.SQLiteDatabase p0)
			{
				// Passes the database's existing handle rather than a new local reference, so
				// there is nothing to release after the call.
				const string __id = "create.(Landroid/database/sqlite/SQLiteDatabase;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}

			static Delegate cb_destroy_Landroid_database_sqlite_SQLiteDatabase_;
			#pragma warning disable 0169
			static Delegate GetDestroy_Landroid_database_sqlite_SQLiteDatabase_Handler ()
			{
				if (cb_destroy_Landroid_database_sqlite_SQLiteDatabase_ == null)
					cb_destroy_Landroid_database_sqlite_SQLiteDatabase_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Destroy_Landroid_database_sqlite_SQLiteDatabase_);
				return cb_destroy_Landroid_database_sqlite_SQLiteDatabase_;
			}

			static void n_Destroy_Landroid_database_sqlite_SQLiteDatabase_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				// Same conversion as in n_Create, then the virtual Destroy runs so an override can
				// act on the database.
				VungleDatabaseCreator __this = global::Java.Lang.Object.GetObject<VungleDatabaseCreator> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
				global::Android.Database.Sqlite.SQLiteDatabase p0 = global::Java.Lang.Object.GetObject<global::Android.Database.Sqlite.SQLiteDatabase> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
				__this.Destroy (p0);
			}
			#pragma warning restore 0169

			[global::Android.Runtime.Register ("destroy", "(Landroid/database/sqlite/SQLiteDatabase;)V", "GetDestroy_Landroid_database_sqlite_SQLiteDatabase_Handler")]
			public virtual unsafe void Destroy (global::Android.Database.Sqlite.SQLiteDatabase p0)
			{
				// Borrowed database handle, void result; a Java exception from destroy surfaces
				// here as a managed exception.
				const string __id = "destroy.(Landroid/database/sqlite/SQLiteDatabase;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}

			static Delegate cb_onUpgrade_Landroid_database_sqlite_SQLiteDatabase_II;
			#pragma warning disable 0169
			static Delegate GetOnUpgrade_Landroid_database_sqlite_SQLiteDatabase_IIHandler ()
			{
				if (cb_onUpgrade_Landroid_database_sqlite_SQLiteDatabase_II == null)
					cb_onUpgrade_Landroid_database_sqlite_SQLiteDatabase_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int>) n_OnUpgrade_Landroid_database_sqlite_SQLiteDatabase_II);
				return cb_onUpgrade_Landroid_database_sqlite_SQLiteDatabase_II;
			}

			static void n_OnUpgrade_Landroid_database_sqlite_SQLiteDatabase_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
			{
				// The two ints arrive as values and reach the override in the same order Java sent
				// them.
				VungleDatabaseCreator __this = global::Java.Lang.Object.GetObject<VungleDatabaseCreator> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
				global::Android.Database.Sqlite.SQLiteDatabase p0 = global::Java.Lang.Object.GetObject<global::Android.Database.Sqlite.SQLiteDatabase> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
				__this.OnUpgrade (p0, p1, p2);
			}
			#pragma warning restore 0169

			[global::Android.Runtime.Register ("onUpgrade", "(Landroid/database/sqlite/SQLiteDatabase;II)V", "GetOnUpgrade_Landroid_database_sqlite_SQLiteDatabase_IIHandler")]
			public virtual unsafe void OnUpgrade (global::Android.Database.Sqlite.SQLiteDatabase p0, int p1, int p2)
			{
				// The signature reads as a SQLiteDatabase and two ints with a void return; p1 and
				// p2 fill argument slots 1 and 2 in that order.
				const string __id = "onUpgrade.(Landroid/database/sqlite/SQLiteDatabase;II)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}
	}
}
