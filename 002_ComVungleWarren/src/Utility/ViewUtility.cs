/*
 * Binds a Java helper with two static factories: one returns the bitmap for an asset and one
 * returns a web view. Both take an Android Context and return a wrapper that owns the Java result.
 * The nested Asset type is a Java enum whose constants are read from Java static fields on every
 * access; ValueOf and Values expose the enum's lookup by name and its full constant list.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Vungle.Warren.Utility
{
	/// <summary>
	/// <para>ViewUtility provides the SDK with bitmaps for its view assets and with web views.</para>
	/// </summary>
	/// <java-name>com/vungle/warren/utility/ViewUtility</java-name>
	[global::Android.Runtime.Register ("com/vungle/warren/utility/ViewUtility", DoNotGenerateAcw=true)]
	public class ViewUtility : global::Java.Lang.Object {
		internal  new static readonly JniPeerMembers _members = new XAPeerMembers ("com/vungle/warren/utility/ViewUtility", typeof (global::Com.Vungle.Warren.Utility.ViewUtility));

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

		protected ViewUtility (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.vungle.warren.utility']/class[@name='ViewUtility']/constructor[@name='ViewUtility' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe ViewUtility () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a Java object is already bound to this peer, so only one Java
			// object backs each instance.
			if (Handle != IntPtr.Zero)
				return;
		
			var __h = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__h.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}
		/// <summary>
		/// <para>Returns the bitmap for the given asset, such as the close, cta or mute button.</para>
		/// </summary>
		/// <java-name>getBitmap</java-name>
		[global::Android.Runtime.Register ("getBitmap", "(Lcom/vungle/warren/utility/ViewUtility$Asset;Landroid/content/Context;)Landroid/graphics/Bitmap;", "")]
		public static unsafe global::Android.Graphics.Bitmap GetBitmap (global::Com.Vungle.Warren.Utility.ViewUtility.Asset p0, global::Android.Content.Context p1)
		{
			var __args = stackalloc JniArgumentValue [2];
			// Null arguments are sent to Java as null references. The call is static and goes
			// through the class in _members, so no ViewUtility instance is needed.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			var __rm = _members.StaticMethods.InvokeObjectMethod ("getBitmap.(Lcom/vungle/warren/utility/ViewUtility$Asset;Landroid/content/Context;)Landroid/graphics/Bitmap;", __args);
			// TransferLocalRef gives the Bitmap wrapper ownership of the returned local reference.
			return global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
		/// <summary>
		/// <para>Creates a web view for the given context.</para>
		/// </summary>
		/// <java-name>getWebView</java-name>
		[global::Android.Runtime.Register ("getWebView", "(Landroid/content/Context;)Landroid/webkit/WebView;", "")]
		public static unsafe global::Android.Webkit.WebView GetWebView (global::Android.Content.Context p0)
		{
			var __args = stackalloc JniArgumentValue [1];
			// Same null handling as GetBitmap. A null Context reaches Java as a null reference.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			var __rm = _members.StaticMethods.InvokeObjectMethod ("getWebView.(Landroid/content/Context;)Landroid/webkit/WebView;", __args);
			// The returned reference is wrapped as an Android WebView that owns it.
			return global::Java.Lang.Object.GetObject<global::Android.Webkit.WebView> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
		/// <java-name>com/vungle/warren/utility/ViewUtility$Asset</java-name>
		[global::Android.Runtime.Register ("com/vungle/warren/utility/ViewUtility$Asset", DoNotGenerateAcw=true)]
		public sealed class Asset : global::Java.Lang.Enum {
			/// <java-name>close</java-name>
			[Register ("close")]
			public static global::Com.Vungle.Warren.Utility.ViewUtility.Asset Close {
				get {
					// Every read fetches the Java static field anew and wraps the reference, so
					// code that reads an asset repeatedly can keep the result instead.
					return global::Java.Lang.Object.GetObject<Com.Vungle.Warren.Utility.ViewUtility.Asset> (_members.StaticFields.GetObjectValue ("close.Lcom/vungle/warren/utility/ViewUtility$Asset;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <java-name>cta</java-name>
			[Register ("cta")]
			public static global::Com.Vungle.Warren.Utility.ViewUtility.Asset Cta {
				get {
					return global::Java.Lang.Object.GetObject<Com.Vungle.Warren.Utility.ViewUtility.Asset> (_members.StaticFields.GetObjectValue ("cta.Lcom/vungle/warren/utility/ViewUtility$Asset;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <java-name>mute</java-name>
			[Register ("mute")]
			public static global::Com.Vungle.Warren.Utility.ViewUtility.Asset Mute {
				get {
					return global::Java.Lang.Object.GetObject<Com.Vungle.Warren.Utility.ViewUtility.Asset> (_members.StaticFields.GetObjectValue ("mute.Lcom/vungle/warren/utility/ViewUtility$Asset;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <java-name>privacy</java-name>
			[Register ("privacy")]
			public static global::Com.Vungle.Warren.Utility.ViewUtility.Asset Privacy {
				get {
					return global::Java.Lang.Object.GetObject<Com.Vungle.Warren.Utility.ViewUtility.Asset> (_members.StaticFields.GetObjectValue ("privacy.Lcom/vungle/warren/utility/ViewUtility$Asset;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <java-name>unMute</java-name>
			[Register ("unMute")]
			public static global::Com.Vungle.Warren.Utility.ViewUtility.Asset UnMute {
				get {
					return global::Java.Lang.Object.GetObject<Com.Vungle.Warren.Utility.ViewUtility.Asset> (_members.StaticFields.GetObjectValue ("unMute.Lcom/vungle/warren/utility/ViewUtility$Asset;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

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
			/// Internal, so Asset values come only from the Java enum, through the static
			/// properties, ValueOf and Values.
			/// </summary>
			internal Asset (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.utility']/class[@name='ViewUtility.Asset']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/vungle/warren/utility/ViewUtility$Asset;", "")]
			public static unsafe global::Com.Vungle.Warren.Utility.ViewUtility.Asset ValueOf (string p0)
			{
				// Maps a constant name to its enum value; for example, "cta" gives the same
				// constant as Cta. A name that matches no constant makes Java's Enum.valueOf throw
				// IllegalArgumentException. The Java string is deleted in the finally block.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/vungle/warren/utility/ViewUtility$Asset;", __args);
					return global::Java.Lang.Object.GetObject<Com.Vungle.Warren.Utility.ViewUtility.Asset> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.utility']/class[@name='ViewUtility.Asset']/method[@name='values' and count(parameter)=0]"
			[global::Android.Runtime.Register ("values", "()[Lcom/vungle/warren/utility/ViewUtility$Asset;", "")]
			public static unsafe global::Com.Vungle.Warren.Utility.ViewUtility.Asset[] Values ()
			{
				// The member key joins the method name and its JNI signature. The leading [ in the
				// return type marks an array of Asset.
				const string __id = "values.()[Lcom/vungle/warren/utility/ViewUtility$Asset;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// GetArray copies the Java array into a new managed array and takes over the local
				// reference. Elements follow the Java enum's declaration order.
				return (global::Com.Vungle.Warren.Utility.ViewUtility.Asset[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Vungle.Warren.Utility.ViewUtility.Asset));
			}

			/// <summary>
			/// A static initializer, so it is in place before the Asset properties above first read
			/// it.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/vungle/warren/utility/ViewUtility$Asset", typeof (global::Com.Vungle.Warren.Utility.ViewUtility.Asset));
		}
		
	}
}
