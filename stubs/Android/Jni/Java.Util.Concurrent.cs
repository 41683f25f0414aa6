// Stand-in of the managed halves of java.util.concurrent that the binding names: executor services,
// futures, thread factories and TimeUnit.
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Java.Util.Concurrent
{
	[Register("java/util/concurrent/ExecutorService", "", "Java.Util.Concurrent.IExecutorServiceInvoker")]
	public interface IExecutorService : IJavaObject
	{
		[Register("execute", "(Ljava/lang/Runnable;)V", "GetExecute_Ljava_lang_Runnable_Handler:Java.Util.Concurrent.IExecutorServiceInvoker, Mono.Android")]
		void Execute(IRunnable command);
	}

	[Register("java/util/concurrent/ExecutorService", DoNotGenerateAcw = true)]
	internal sealed class IExecutorServiceInvoker : InterfaceInvoker, IExecutorService
	{
		static readonly JniPeerMembers _members = new JniPeerMembers("java/util/concurrent/ExecutorService", typeof(IExecutorServiceInvoker));
		IntPtr id_execute;

		public IExecutorServiceInvoker(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer, _members) { }

		public override JniPeerMembers JniPeerMembers => _members;

		static Delegate cb_execute;
		static Delegate GetExecute_Ljava_lang_Runnable_Handler() =>
			cb_execute ??= JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_Execute_Ljava_lang_Runnable_);

		static void n_Execute_Ljava_lang_Runnable_(IntPtr jnienv, IntPtr native__this, IntPtr native_command) =>
			GetObject<IExecutorService>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).Execute(GetObject<IRunnable>(native_command, JniHandleOwnership.DoNotTransfer));

		public unsafe void Execute(IRunnable command)
		{
			if (id_execute == IntPtr.Zero)
				id_execute = JNIEnv.GetMethodID(class_ref, "execute", "(Ljava/lang/Runnable;)V");
			IntPtr native_command = JNIEnv.ToLocalJniHandle(command);
			try
			{
				JValue* __args = stackalloc JValue[1];
				__args[0] = new JValue(native_command);
				JNIEnv.CallVoidMethod(Handle, id_execute, __args);
			}
			finally
			{
				JNIEnv.DeleteLocalRef(native_command);
			}
		}
	}

	/// <summary>
	/// No members are declared here, unlike java.util.concurrent.Future, which declares cancel,
	/// get, isCancelled and isDone.
	/// </summary>
	[Register("java/util/concurrent/Future", "", "")]
	public interface IFuture : IJavaObject
	{
	}

	/// <summary>
	/// No members are declared here, though java.util.concurrent.ThreadFactory declares newThread.
	/// </summary>
	[Register("java/util/concurrent/ThreadFactory", "", "")]
	public interface IThreadFactory : IJavaObject
	{
	}

	/// <summary>
	/// Of Java's seven TimeUnit constants, only Seconds is exposed here.
	/// </summary>
	[Register("java/util/concurrent/TimeUnit", DoNotGenerateAcw = true)]
	public sealed class TimeUnit : Java.Lang.Enum
	{
		static readonly JniPeerMembers _members = new XAPeerMembers("java/util/concurrent/TimeUnit", typeof(TimeUnit));

		TimeUnit(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public static TimeUnit Seconds =>
			GetObject<TimeUnit>(_members.StaticFields.GetObjectValue("SECONDS.Ljava/util/concurrent/TimeUnit;").Handle, JniHandleOwnership.TransferLocalRef);
	}
}
