// Stand-in of the managed halves of java.lang and java.io that Mono.Android binds: the peer machinery of
// Java.Lang.Object and Throwable (handles, peers, GetObject, the threshold members), and Class, Enum,
// Runnable, Thread and Integer.
using System;
using Android.Emulation;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
	[Register("java/lang/Object", DoNotGenerateAcw = true)]
	public partial class Object : IJavaPeerable
	{
		static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Object", typeof(Object));
		IntPtr handle;
		bool bound;

		public Object() { }

		/// <summary>Wraps a Java object (and registers this as its peer); with 0, a bound type's constructor makes the Java object itself.</summary>
		public Object(IntPtr handle, JniHandleOwnership transfer)
		{
			bound = true;
			if (handle != IntPtr.Zero)
				SetHandle(handle, transfer);
		}

		/// <summary>The reference to the Java object; a managed object passed to Java the first time becomes one here.</summary>
		public IntPtr Handle => Jvm.HandleOf(this, ref handle, bound);

		protected void SetHandle(IntPtr value, JniHandleOwnership transfer) => handle = Jvm.Adopt(value, transfer, this);

		public virtual JniPeerMembers JniPeerMembers => _members;
		protected virtual IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;
		protected virtual Type ThresholdType => _members.ManagedPeerType;
		internal IntPtr JniThresholdClass => ThresholdClass;
		internal Type JniThresholdType => ThresholdType;

		public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject =>
			(T)Jvm.GetObject(handle, transfer, typeof(T));

		public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject =>
			GetObject<T>(handle, transfer);

		/// <summary>A wrapped Java-side object answers with its Java toString.</summary>
		public override string ToString() =>
			handle != IntPtr.Zero && Jvm.Deref(handle) is JObject j && j.Class.Managed == null ? (string)Jvm.Invoke(j, "toString.()Ljava/lang/String;") : base.ToString();
	}

	[Register("java/lang/Throwable", DoNotGenerateAcw = true)]
	public partial class Throwable : IJavaPeerable
	{
		static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Throwable", typeof(Throwable));
		IntPtr handle;
		bool bound;

		public Throwable(IntPtr handle, JniHandleOwnership transfer) : base(Jvm.MessageOf(handle), Jvm.CauseOf(handle))
		{
			bound = true;
			if (handle != IntPtr.Zero)
				SetHandle(handle, transfer);
		}

		public IntPtr Handle => Jvm.HandleOf(this, ref handle, bound);

		protected void SetHandle(IntPtr value, JniHandleOwnership transfer) => handle = Jvm.Adopt(value, transfer, this);

		public virtual JniPeerMembers JniPeerMembers => _members;
		protected virtual IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;
		protected virtual Type ThresholdType => _members.ManagedPeerType;
		internal IntPtr JniThresholdClass => ThresholdClass;
		internal Type JniThresholdType => ThresholdType;
	}

	[Register("java/lang/Exception", DoNotGenerateAcw = true)]
	public partial class Exception
	{
		protected Exception(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}

	[Register("java/lang/RuntimeException", DoNotGenerateAcw = true)]
	public partial class RuntimeException
	{
		protected RuntimeException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}

	[Register("java/lang/IllegalStateException", DoNotGenerateAcw = true)]
	public partial class IllegalStateException
	{
		protected IllegalStateException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}

	[Register("java/lang/Class", DoNotGenerateAcw = true)]
	public sealed class Class : Object
	{
		Class(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		/// <summary>The Java class of a managed type, as the binding's Class parameters take it.</summary>
		public static Class FromType(Type type) => GetObject<Class>(Jvm.NewRef(Jvm.ClassFor(type)), JniHandleOwnership.TransferLocalRef);
	}

	[Register("java/lang/Enum", DoNotGenerateAcw = true)]
	public abstract class Enum : Object
	{
		protected Enum(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}

	[Register("java/lang/Runnable", "", "Java.Lang.IRunnableInvoker")]
	public interface IRunnable : IJavaObject
	{
		[Register("run", "()V", "GetRunHandler:Java.Lang.IRunnableInvoker, Mono.Android")]
		void Run();
	}

	[Register("java/lang/Runnable", DoNotGenerateAcw = true)]
	internal sealed class IRunnableInvoker : InterfaceInvoker, IRunnable
	{
		static readonly JniPeerMembers _members = new JniPeerMembers("java/lang/Runnable", typeof(IRunnableInvoker));
		IntPtr id_run;

		public IRunnableInvoker(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer, _members) { }

		public override JniPeerMembers JniPeerMembers => _members;

		static Delegate cb_run;
		static Delegate GetRunHandler() => cb_run ??= JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr>)n_Run);
		static void n_Run(IntPtr jnienv, IntPtr native__this) => GetObject<IRunnable>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).Run();

		public void Run()
		{
			if (id_run == IntPtr.Zero)
				id_run = JNIEnv.GetMethodID(class_ref, "run", "()V");
			JNIEnv.CallVoidMethod(Handle, id_run);
		}
	}

	/// <summary>A Runnable that runs a managed delegate.</summary>
	[Register("mono/java/lang/Runnable")]
	public sealed class Runnable : Object, IRunnable
	{
		readonly Action handler;
		public Runnable(Action handler) { this.handler = handler; }
		public void Run() => handler();
	}

	[Register("java/lang/Thread", DoNotGenerateAcw = true)]
	public class Thread : Object
	{
		static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Thread", typeof(Thread));

		protected Thread(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public override JniPeerMembers JniPeerMembers => _members;
		protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;
		protected override Type ThresholdType => _members.ManagedPeerType;

		public unsafe string Name => JNIEnv.GetString(_members.InstanceMethods.InvokeVirtualObjectMethod("getName.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);

		public unsafe void Start() => _members.InstanceMethods.InvokeVirtualVoidMethod("start.()V", this, null);

		public unsafe void Join() => _members.InstanceMethods.InvokeVirtualVoidMethod("join.()V", this, null);
	}

	[Register("java/lang/Integer", DoNotGenerateAcw = true)]
	public sealed class Integer : Object
	{
		readonly int value;
		/// <summary>
		/// Keeps the value in managed memory and makes no Java object, unlike Mono.Android's
		/// Integer, whose constructor makes a java.lang.Integer and whose IntValue asks it.
		/// </summary>
		public Integer(int value) { this.value = value; }
		public int IntValue() => value;
	}
}

namespace Java.IO
{
	[Register("java/io/File", DoNotGenerateAcw = true)]
	public partial class File
	{
	}

	[Register("java/io/IOException", DoNotGenerateAcw = true)]
	public partial class IOException
	{
		protected IOException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}
}
