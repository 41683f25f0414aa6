/*
 * Binds a Java zip-extraction helper. Both static Unzip overloads pass their strings to the Java
 * method of the same name and wrap its List result as an IList of Java files; the three-argument
 * form also passes an IFilter. IFilterInvoker wraps a Java-side Filter for managed callers and
 * routes Java's matches calls to managed implementations. ZipSecurityException derives from Java's
 * IOException and can only be built around an existing Java reference.
 */
using Android.Runtime;
using Java.Interop;
using System;
using System.Collections.Generic;

namespace Com.Vungle.Warren.Utility
{
	/// <summary>
	/// <para>This Utility extracts zip archives. Specify the path to the zip archive and a directory to extract to; the extracted files are returned as a list.</para>
	/// </summary>
	/// <java-name>com/vungle/warren/utility/UnzipUtility</java-name>
	[global::Android.Runtime.Register ("com/vungle/warren/utility/UnzipUtility", DoNotGenerateAcw=true)]
	public class UnzipUtility : global::Java.Lang.Object {
		internal  new static readonly JniPeerMembers _members = new XAPeerMembers ("com/vungle/warren/utility/UnzipUtility", typeof (global::Com.Vungle.Warren.Utility.UnzipUtility));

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

		protected UnzipUtility (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.vungle.warren.utility']/class[@name='UnzipUtility']/constructor[@name='UnzipUtility' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe UnzipUtility () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;
		
			var __h = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__h.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.utility']/class[@name='UnzipUtility']/method[@name='unzip' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("unzip", "(Ljava/lang/String;Ljava/lang/String;)Ljava/util/List;", "")]
		public static unsafe global::System.Collections.Generic.IList<global::Java.IO.File> Unzip (string p0, string p1)
		{
			// Both strings become Java local references before the try block. The finally block
			// deletes them after the call, whether it returns or throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("unzip.(Ljava/lang/String;Ljava/lang/String;)Ljava/util/List;", __args);
				// FromJniHandle takes ownership of the returned local reference. The result is a
				// managed list backed by the Java List, not a copy of it.
				return global::Android.Runtime.JavaList<global::Java.IO.File>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.utility']/class[@name='UnzipUtility']/method[@name='unzip' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='com.vungle.warren.utility.UnzipUtility.Filter']]"
		[global::Android.Runtime.Register ("unzip", "(Ljava/lang/String;Ljava/lang/String;Lcom/vungle/warren/utility/UnzipUtility$Filter;)Ljava/util/List;", "")]
		public static unsafe global::System.Collections.Generic.IList<global::Java.IO.File> Unzip (string p0, string p1, global::Com.Vungle.Warren.Utility.UnzipUtility.IFilter p2)
		{
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				var __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				// A null filter is passed as a null Java reference. The filter's handle is not
				// deleted in the finally block, because the caller's wrapper still owns it.
				__args [2] = new JniArgumentValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("unzip.(Ljava/lang/String;Ljava/lang/String;Lcom/vungle/warren/utility/UnzipUtility$Filter;)Ljava/util/List;", __args);
				return global::Android.Runtime.JavaList<global::Java.IO.File>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}
		
		/// <summary>
		/// The Register entry names IFilterInvoker as the type used whenever a Java Filter object
		/// must be seen as IFilter in managed code.
		/// </summary>
		[global::Android.Runtime.Register ("com/vungle/warren/utility/UnzipUtility$Filter", "", "Com.Vungle.Warren.Utility.UnzipUtility/IFilterInvoker")]
		public interface IFilter : IJavaObject {
			
			/// <summary>
			/// The connector string sends Java's matches calls on a managed implementation to the
			/// handler in IFilterInvoker.
			/// </summary>
			[global::Android.Runtime.Register ("matches", "(Ljava/lang/String;)Z", "GetMatches_Ljava_lang_String_Handler:Com.Vungle.Warren.Utility.UnzipUtility/IFilterInvoker, Salad.Advertising.Vungle.Binding")]
			bool Matches (string p0);

		}
		
		[global::Android.Runtime.Register ("com/vungle/warren/utility/UnzipUtility$Filter", DoNotGenerateAcw=true)]
		internal class IFilterInvoker : global::Java.Lang.Object, IFilter {
			
			internal static readonly JniPeerMembers _members = new JniPeerMembers ("com/vungle/warren/utility/UnzipUtility$Filter", typeof (IFilterInvoker));

			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}
			
			IntPtr class_ref;
			
			public static IFilter GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IFilter> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				// Checked before the base constructor keeps the handle, so a Java object that does
				// not implement Filter fails with InvalidCastException instead of becoming a
				// wrapper.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.vungle.warren.utility.UnzipUtility.Filter"));
				return handle;
			}
			
			protected override void Dispose (bool disposing)
			{
				// Releases the class reference once and zeroes it, so a second Dispose skips the
				// delete.
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}
			
			public IFilterInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// Matches looks up its method on the object's own class. That class is held here
				// as a global reference, which Dispose releases.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}
			
			static Delegate cb_matches_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetMatches_Ljava_lang_String_Handler ()
			{
				if (cb_matches_Ljava_lang_String_ == null)
					cb_matches_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_Matches_Ljava_lang_String_);
				return cb_matches_Ljava_lang_String_;
			}

			/// <summary>
			/// Java-to-managed path. The Java string is copied into a managed string without taking
			/// the reference, which belongs to Java's call frame. The managed Matches result goes
			/// back to Java as its boolean.
			/// </summary>
			static bool n_Matches_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				IFilter __this = global::Java.Lang.Object.GetObject<IFilter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return __this.Matches (p0);
			}
#pragma warning restore 0169

			IntPtr id_matches_Ljava_lang_String_;
			public unsafe bool Matches (string p0)
			{
				// The method ID is resolved on the first call and then reused. The argument string
				// is a local reference that is deleted once the call returns.
				if (id_matches_Ljava_lang_String_ == IntPtr.Zero)
					id_matches_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "matches", "(Ljava/lang/String;)Z");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				var __rm = JNIEnv.CallBooleanMethod  (((global::Java.Lang.Object) this).Handle, id_matches_Ljava_lang_String_, __args);
				JNIEnv.DeleteLocalRef (native_p0);
				return __rm;
			}
			
		}
		
		/// <summary>
		/// <para>Exceptions thrown when encountering a security issue when extracting files from a zip archive.</para>
		/// </summary>
		/// <java-name>com/vungle/warren/utility/UnzipUtility$ZipSecurityException</java-name>
		[global::Android.Runtime.Register ("com/vungle/warren/utility/UnzipUtility$ZipSecurityException", DoNotGenerateAcw=true)]
		public class ZipSecurityException : global::Java.IO.IOException {

			/// <summary>
			/// This type has only the wrapping constructor, so instances come from existing Java
			/// exception objects rather than being built in managed code.
			/// </summary>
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

			protected ZipSecurityException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
			/// <summary>
			/// Declared after the members that read it. As a static field initializer, it is still
			/// set before any of them run.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/vungle/warren/utility/UnzipUtility$ZipSecurityException", typeof (global::Com.Vungle.Warren.Utility.UnzipUtility.ZipSecurityException));
		}
		
	}
}
