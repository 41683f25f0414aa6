/*
 * Exposes a Java object that hands out the SDK's executor services, plus a nested thread factory.
 * Each executor property calls the Java getter of the same name through the shared peer-member
 * table and wraps the returned reference as an IExecutorService. For each getter, a static handler
 * gives Java a delegate, so that when a managed subclass overrides the property, Java calls land
 * in the override. Instances are either created through the no-argument constructor or wrap an
 * existing Java object through the protected constructor.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Vungle.Warren.Utility
{
	/// <summary>
	/// <para>SDKExecutors is a class that provides ExecutorService instances for async tasks</para>
	/// </summary>
	/// <java-name>com/vungle/warren/utility/SDKExecutors</java-name>
	[global::Android.Runtime.Register ("com/vungle/warren/utility/SDKExecutors", DoNotGenerateAcw=true)]
	public class SDKExecutors : global::Java.Lang.Object {
		/// <summary>
		/// All JNI calls for this type go through this table, so its JNI name must match the Java
		/// class named in the Register attribute.
		/// </summary>
		internal  new static readonly JniPeerMembers _members = new XAPeerMembers ("com/vungle/warren/utility/SDKExecutors", typeof (global::Com.Vungle.Warren.Utility.SDKExecutors));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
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
		/// Used when the Java object already exists: the runtime wraps the given reference, and
		/// transfer says whether the wrapper takes or shares ownership.
		/// </summary>
		protected SDKExecutors (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.vungle.warren.utility']/class[@name='SDKExecutors']/constructor[@name='SDKExecutors' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe SDKExecutors () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means a Java object is already bound to this managed instance, so
			// creating another one would leave two Java objects behind one peer.
			if (Handle != IntPtr.Zero)
				return;
		
			// The Java object is obtained for this instance's runtime type, so a managed subclass
			// maps to its own Java type. SetHandle binds it to this peer and takes over the
			// returned local reference before FinishCreateInstance completes the ()V construction.
			var __h = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__h.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Kept in a static field so the delegate is built once and stays referenced for as long as
		/// Java may call it.
		/// </summary>
		static Delegate cb_getIOExecutor;
#pragma warning disable 0169
		static Delegate GetGetIOExecutorHandler ()
		{
			if (cb_getIOExecutor == null)
				cb_getIOExecutor = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetIOExecutor);
			return cb_getIOExecutor;
		}

		/// <summary>
		/// Entry point when Java calls getIOExecutor on an object whose managed peer overrides
		/// IOExecutor. It finds the peer without taking ownership of the caller's reference and
		/// returns a new local reference to the result, which goes back to Java.
		/// </summary>
		static IntPtr n_GetIOExecutor (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Com.Vungle.Warren.Utility.SDKExecutors> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IOExecutor);
		}
#pragma warning restore 0169

		public virtual unsafe global::Java.Util.Concurrent.IExecutorService IOExecutor {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.utility']/class[@name='SDKExecutors']/method[@name='getIOExecutor' and count(parameter)=0]"
			[Register ("getIOExecutor", "()Ljava/util/concurrent/ExecutorService;", "GetGetIOExecutorHandler")]
			get {
				// Calls the Java method virtually, so a Java-side override runs. TransferLocalRef
				// lets the wrapper take over and release the returned local reference.
				return global::Java.Lang.Object.GetObject<Java.Util.Concurrent.IExecutorService> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getIOExecutor.()Ljava/util/concurrent/ExecutorService;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getJobExecutor;
#pragma warning disable 0169
		static Delegate GetGetJobExecutorHandler ()
		{
			if (cb_getJobExecutor == null)
				cb_getJobExecutor = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetJobExecutor);
			return cb_getJobExecutor;
		}

		/// <summary>
		/// Same Java-to-managed path as for the I/O executor, but reading JobExecutor on the
		/// resolved peer.
		/// </summary>
		static IntPtr n_GetJobExecutor (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Com.Vungle.Warren.Utility.SDKExecutors> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).JobExecutor);
		}
#pragma warning restore 0169

		public virtual unsafe global::Java.Util.Concurrent.IExecutorService JobExecutor {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.utility']/class[@name='SDKExecutors']/method[@name='getJobExecutor' and count(parameter)=0]"
			[Register ("getJobExecutor", "()Ljava/util/concurrent/ExecutorService;", "GetGetJobExecutorHandler")]
			get {
				// Each read makes a fresh JNI call. Holding on to the returned reference avoids
				// repeating that call.
				return global::Java.Lang.Object.GetObject<Java.Util.Concurrent.IExecutorService> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getJobExecutor.()Ljava/util/concurrent/ExecutorService;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getUIExecutor;
#pragma warning disable 0169
		static Delegate GetGetUIExecutorHandler ()
		{
			if (cb_getUIExecutor == null)
				cb_getUIExecutor = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetUIExecutor);
			return cb_getUIExecutor;
		}

		static IntPtr n_GetUIExecutor (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Com.Vungle.Warren.Utility.SDKExecutors> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).UIExecutor);
		}
#pragma warning restore 0169

		public virtual unsafe global::Java.Util.Concurrent.IExecutorService UIExecutor {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.utility']/class[@name='SDKExecutors']/method[@name='getUIExecutor' and count(parameter)=0]"
			[Register ("getUIExecutor", "()Ljava/util/concurrent/ExecutorService;", "GetGetUIExecutorHandler")]
			get {
				return global::Java.Lang.Object.GetObject<Java.Util.Concurrent.IExecutorService> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getUIExecutor.()Ljava/util/concurrent/ExecutorService;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getVungleExecutor;
#pragma warning disable 0169
		static Delegate GetGetVungleExecutorHandler ()
		{
			if (cb_getVungleExecutor == null)
				cb_getVungleExecutor = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetVungleExecutor);
			return cb_getVungleExecutor;
		}

		/// <summary>
		/// Same Java-to-managed path, but reading VungleExecutor.
		/// </summary>
		static IntPtr n_GetVungleExecutor (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Com.Vungle.Warren.Utility.SDKExecutors> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).VungleExecutor);
		}
#pragma warning restore 0169

		public virtual unsafe global::Java.Util.Concurrent.IExecutorService VungleExecutor {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.utility']/class[@name='SDKExecutors']/method[@name='getVungleExecutor' and count(parameter)=0]"
			[Register ("getVungleExecutor", "()Ljava/util/concurrent/ExecutorService;", "GetGetVungleExecutorHandler")]
			get {
				return global::Java.Lang.Object.GetObject<Java.Util.Concurrent.IExecutorService> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getVungleExecutor.()Ljava/util/concurrent/ExecutorService;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>
		/// <para>Thread factory used by the SDK when it creates threads.</para>
		/// </summary>
		/// <java-name>com/vungle/warren/utility/SDKExecutors$NamedThreadFactory</java-name>
		[global::Android.Runtime.Register ("com/vungle/warren/utility/SDKExecutors$NamedThreadFactory", DoNotGenerateAcw=true)]
		public class NamedThreadFactory : global::Java.Lang.Object, global::Java.Util.Concurrent.IThreadFactory {
			/// <summary>
			/// Separate peer-member table for the nested Java class. The $ in the JNI name marks
			/// the class as nested, and new hides the outer class's table.
			/// </summary>
			internal  new static readonly JniPeerMembers _members = new XAPeerMembers ("com/vungle/warren/utility/SDKExecutors$NamedThreadFactory", typeof (global::Com.Vungle.Warren.Utility.SDKExecutors.NamedThreadFactory));

			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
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

			protected NamedThreadFactory (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.vungle.warren.utility']/class[@name='SDKExecutors$NamedThreadFactory']/constructor[@name='SDKExecutors$NamedThreadFactory' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;)V", "")]
			public unsafe NamedThreadFactory (string p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;
			
				// The managed string becomes a Java local reference. The finally block deletes it
				// whether construction succeeds or throws.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __h = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", GetType (), __args);
					SetHandle (__h.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			static Delegate cb_newThread_Ljava_lang_Runnable_;
#pragma warning disable 0169
			static Delegate GetNewThread_Ljava_lang_Runnable_Handler ()
			{
				if (cb_newThread_Ljava_lang_Runnable_ == null)
					cb_newThread_Ljava_lang_Runnable_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_NewThread_Ljava_lang_Runnable_);
				return cb_newThread_Ljava_lang_Runnable_;
			}

			/// <summary>
			/// Java-to-managed entry for newThread. Both the factory and the Runnable are looked up
			/// without taking ownership, because those references belong to the calling JNI frame.
			/// The managed result is returned as a new local reference.
			/// </summary>
			static IntPtr n_NewThread_Ljava_lang_Runnable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Vungle.Warren.Utility.SDKExecutors.NamedThreadFactory __this = global::Java.Lang.Object.GetObject<Com.Vungle.Warren.Utility.SDKExecutors.NamedThreadFactory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Java.Lang.IRunnable p0 = global::Java.Lang.Object.GetObject<Java.Lang.IRunnable> (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.NewThread (p0));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.utility']/class[@name='SDKExecutors$NamedThreadFactory']/method[@name='newThread' and count(parameter)=1 and parameter[1][@type='java.lang.Runnable']]"
			[Register ("newThread", "(Ljava/lang/Runnable;)Ljava/lang/Thread;", "GetNewThread_Ljava_lang_Runnable_Handler")]
			public virtual unsafe global::Java.Lang.Thread NewThread (global::Java.Lang.IRunnable p0)
			{
				var __args = stackalloc JniArgumentValue [1];
				// A null Runnable is sent to Java as a null reference rather than failing in
				// managed code.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// TransferLocalRef gives the Thread wrapper ownership of the local reference the
				// call produced.
				return global::Java.Lang.Object.GetObject<Java.Lang.Thread> (_members.InstanceMethods.InvokeVirtualObjectMethod ("newThread.(Ljava/lang/Runnable;)Ljava/lang/Thread;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
