/*
 * Lets managed code drive a Java Scheduler that accepts Runnable tasks, and lets Java invoke a
 * managed implementation. Tasks are handed over through two schedule overloads, one with an extra
 * string argument and one without. cancel takes a string and cancelAll takes nothing. The
 * overloads are kept apart by fields named after their JNI signatures, since both Java methods are
 * called schedule. Method IDs are cached per instance, and every local reference made for a call
 * is deleted after it.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Com.Vungle.Warren.Utility;

namespace Com.Vungle.Warren.Utility {

	[global::Android.Runtime.Register ("com/vungle/warren/utility/Scheduler", DoNotGenerateAcw=true)]
	internal class ISchedulerInvoker : global::Android.Runtime.InterfaceInvoker, IScheduler {

		static readonly JniPeerMembers _members = new JniPeerMembers ("com/vungle/warren/utility/Scheduler", typeof (ISchedulerInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

		public ISchedulerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer, _members)
		{
		}

		static Delegate cb_cancel;
		static Delegate GetCancel_Ljava_lang_String_Handler () => cb_cancel ??= JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_cancel);

		static void n_cancel (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IScheduler __this = global::Java.Lang.Object.GetObject<IScheduler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Cancel (p0);
		}

		IntPtr id_cancel;
		public unsafe void Cancel (string p0)
		{
			if (id_cancel == IntPtr.Zero)
				id_cancel = JNIEnv.GetMethodID (class_ref, "cancel", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod (Handle, id_cancel, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate cb_cancelAll;
		/// <summary>
		/// This delegate takes only the environment and the target, since cancelAll has no
		/// arguments.
		/// </summary>
		static Delegate GetCancelAllHandler () => cb_cancelAll ??= JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_cancelAll);

		static void n_cancelAll (IntPtr jnienv, IntPtr native__this)
		{
			IScheduler __this = global::Java.Lang.Object.GetObject<IScheduler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.CancelAll ();
		}

		IntPtr id_cancelAll;
		public unsafe void CancelAll ()
		{
			if (id_cancelAll == IntPtr.Zero)
				id_cancelAll = JNIEnv.GetMethodID (class_ref, "cancelAll", "()V");
			// With no arguments, the overload of CallVoidMethod without an argument array is used
			// and nothing needs freeing.
			JNIEnv.CallVoidMethod (Handle, id_cancelAll);
		}

		static Delegate cb_schedule_Ljava_lang_Runnable_Ljava_lang_String_J;
		/// <summary>
		/// J in these names is the JNI code for long; the long travels as a primitive in the last
		/// delegate slot.
		/// </summary>
		static Delegate GetSchedule_Ljava_lang_Runnable_Ljava_lang_String_JHandler () => cb_schedule_Ljava_lang_Runnable_Ljava_lang_String_J ??= JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, long>) n_schedule_Ljava_lang_Runnable_Ljava_lang_String_J);

		static void n_schedule_Ljava_lang_Runnable_Ljava_lang_String_J (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, long p2)
		{
			IScheduler __this = global::Java.Lang.Object.GetObject<IScheduler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Runnable is wrapped with DoNotTransfer, so the managed implementation gets a
			// peer without taking over Java's reference.
			Java.Lang.IRunnable p0 = global::Java.Lang.Object.GetObject<Java.Lang.IRunnable> (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.Schedule (p0, p1, p2);
		}

		IntPtr id_schedule_Ljava_lang_Runnable_Ljava_lang_String_J;
		public unsafe void Schedule (Java.Lang.IRunnable p0, string p1, long p2)
		{
			if (id_schedule_Ljava_lang_Runnable_Ljava_lang_String_J == IntPtr.Zero)
				id_schedule_Ljava_lang_Runnable_Ljava_lang_String_J = JNIEnv.GetMethodID (class_ref, "schedule", "(Ljava/lang/Runnable;Ljava/lang/String;J)V");
			// The runnable's handle is taken as a new local reference, so it can be deleted after
			// the call without affecting the managed wrapper.
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// There are three slots in signature order: runnable, string, then long.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			__args [2] = new JValue (p2);
			JNIEnv.CallVoidMethod (Handle, id_schedule_Ljava_lang_Runnable_Ljava_lang_String_J, __args);
			// Both local references are deleted once the call returns; the long needs no cleanup.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
		}

		static Delegate cb_schedule_Ljava_lang_Runnable_J;
		static Delegate GetSchedule_Ljava_lang_Runnable_JHandler () => cb_schedule_Ljava_lang_Runnable_J ??= JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, long>) n_schedule_Ljava_lang_Runnable_J);

		static void n_schedule_Ljava_lang_Runnable_J (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, long p1)
		{
			IScheduler __this = global::Java.Lang.Object.GetObject<IScheduler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Java.Lang.IRunnable p0 = global::Java.Lang.Object.GetObject<Java.Lang.IRunnable> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Schedule (p0, p1);
		}

		IntPtr id_schedule_Ljava_lang_Runnable_J;
		/// <summary>
		/// This shorter overload matches (Ljava/lang/Runnable;J)V, and its method ID is cached in a
		/// field separate from the three-argument schedule's.
		/// </summary>
		public unsafe void Schedule (Java.Lang.IRunnable p0, long p1)
		{
			if (id_schedule_Ljava_lang_Runnable_J == IntPtr.Zero)
				id_schedule_Ljava_lang_Runnable_J = JNIEnv.GetMethodID (class_ref, "schedule", "(Ljava/lang/Runnable;J)V");
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod (Handle, id_schedule_Ljava_lang_Runnable_J, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}
	}
}
