/*
 * Wraps a Java placement object so managed code can read its identifier, its auto-cached and
 * incentivized flags and its wakeup time, set its wakeup time and validity, and call snooze. Every
 * call goes through the shared static _members table, which holds the Java class and looks up each
 * Java method by its name and JNI signature string. Each public member is virtual and paired with
 * a cached callback delegate and a static n_ method. When the Java side calls one of these methods
 * on an object whose peer is a managed subclass, the runtime enters through the n_ method, finds
 * the managed peer and runs the managed override.
 */
using Android.Runtime;
using Java.Interop;
using System;
using Java.Lang;

namespace Com.Vungle.Warren.Model
{
    [global::Android.Runtime.RegisterAttribute("com/vungle/warren/model/Placement", DoNotGenerateAcw = true)]
    public class Placement : global::Java.Lang.Object
    {
        /// <summary>
        /// Raw JNI handle of the Java class, read from the same _members table that every member of
        /// this wrapper uses.
        /// </summary>
        internal static IntPtr class_ref
        {
            get => _members.JniPeerType.PeerReference.Handle;
        }

        /// <summary>
        /// One shared table per type that caches the Java class and the method IDs resolved from
        /// the signature strings used below.
        /// </summary>
        internal static readonly JniPeerMembers _members = new XAPeerMembers("com/vungle/warren/model/Placement", typeof(Placement));

        public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

        /// <summary>
        /// Both threshold overrides point at this wrapper's own Java class and managed type, so the
        /// runtime can tell a direct instance from a managed subclass.
        /// </summary>
        protected override IntPtr ThresholdClass { get => _members.JniPeerType.PeerReference.Handle; }

        protected override global::System.Type ThresholdType { get => _members.ManagedPeerType; }

        /// <summary>
        /// Used by the runtime to wrap a Java object that already exists; the ownership argument
        /// says whether the wrapper takes over the given reference.
        /// </summary>
        protected Placement(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        [global::Android.Runtime.RegisterAttribute(".ctor", "(Ljava/lang/String;)V", "")]
        public unsafe Placement(string? p0) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero handle means a Java instance was already bound while the base constructor
            // ran, so creating a second one here would leave an orphan.
            if (Handle != IntPtr.Zero)
                return;

            // NewString returns a local reference, and the finally block releases it even if
            // construction throws.
            IntPtr native_p0 = JNIEnv.NewString(p0);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_p0);
                // Passing GetType() rather than a fixed type lets a managed subclass get its own
                // Java counterpart allocated.
                var __r = _members.InstanceMethods.StartCreateInstance("(Ljava/lang/String;)V", this.GetType(), __args);
                // TransferLocalRef hands the new local reference to this wrapper, which then owns
                // it.
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                // The Java constructor with the string argument runs here, only after the handle
                // is set, so the Java object can already reach its managed peer.
                _members.InstanceMethods.FinishCreateInstance("(Ljava/lang/String;)V", this, __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p0);
            }
        }

#pragma warning disable 1591

        /// <summary>
        /// Built on first request by GetGetIdHandler and then reused for every later request.
        /// </summary>
        static Delegate? cb_getId;
#pragma warning restore 1591

        /// <summary>
        /// Named in the Register attribute on Id, so the runtime calls it when it binds getId for a
        /// managed subclass.
        /// </summary>
        static Delegate GetGetIdHandler() {
            if (cb_getId == null)
                cb_getId = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetId);
            return cb_getId;
        }

        static IntPtr n_GetId(IntPtr jnienv, IntPtr native__this) {
            // DoNotTransfer leaves the caller's reference alone, and NewString hands a fresh local
            // reference back to Java, or a zero handle when Id is null.
            return JNIEnv.NewString (global::Java.Lang.Object.GetObject<Placement>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).Id);
        }

        public virtual unsafe string? Id {
            [Android.Runtime.Register ("getId", "()Ljava/lang/String;", "GetGetIdHandler")]
            get {
                const string __id = "getId.()Ljava/lang/String;";
                // The returned local reference is turned into a managed string and freed in the
                // same call, and a Java null gives null.
                return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

#pragma warning disable 1591

        static Delegate? cb_isAutoCached;
#pragma warning restore 1591

        static Delegate GetIsAutoCachedHandler() {
            if (cb_isAutoCached == null)
                cb_isAutoCached = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>)n_IsAutoCached);
            return cb_isAutoCached;
        }

        static bool n_IsAutoCached(IntPtr jnienv, IntPtr native__this) {
            // Reads the virtual property, so a managed override decides the value Java sees.
            return global::Java.Lang.Object.GetObject<Placement>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsAutoCached;
        }

        public virtual unsafe bool IsAutoCached {
            [Android.Runtime.Register ("isAutoCached", "()Z", "GetIsAutoCachedHandler")]
            get {
                const string __id = "isAutoCached.()Z";
                // The Java method is called virtually, so a Java subclass override wins over the
                // base implementation.
                return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
            }
        }

#pragma warning disable 1591

        static Delegate? cb_isIncentivized;
#pragma warning restore 1591

        static Delegate GetIsIncentivizedHandler() {
            if (cb_isIncentivized == null)
                cb_isIncentivized = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>)n_IsIncentivized);
            return cb_isIncentivized;
        }

        static bool n_IsIncentivized(IntPtr jnienv, IntPtr native__this) {
            // Same dispatch as n_IsAutoCached, but for the incentivized flag.
            return global::Java.Lang.Object.GetObject<Placement>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsIncentivized;
        }

        public virtual unsafe bool IsIncentivized {
            [Android.Runtime.Register ("isIncentivized", "()Z", "GetIsIncentivizedHandler")]
            get {
                const string __id = "isIncentivized.()Z";
                return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
            }
        }

#pragma warning disable 1591

        static Delegate? cb_getWakeupTime;
#pragma warning restore 1591

        static Delegate GetGetWakeupTimeHandler() {
            if (cb_getWakeupTime == null)
                cb_getWakeupTime = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, long>)n_GetWakeupTime);
            return cb_getWakeupTime;
        }

        /// <summary>
        /// Java long (J) maps to a 64-bit C# long, so no value is narrowed on the way back.
        /// </summary>
        static long n_GetWakeupTime(IntPtr jnienv, IntPtr native__this) {
            return global::Java.Lang.Object.GetObject<Placement>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).WakeupTime;
        }

#pragma warning disable 1591

        static Delegate? cb_setWakeupTime_J;
#pragma warning restore 1591

        static Delegate GetSetWakeupTime_JHandler() {
            if (cb_setWakeupTime_J == null)
                cb_setWakeupTime_J = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, long>)n_SetWakeupTime_J);
            return cb_setWakeupTime_J;
        }

        static void n_SetWakeupTime_J(IntPtr jnienv, IntPtr native__this, long p0) {
            // Goes through the managed setter, so a managed override of WakeupTime also sees
            // writes made from Java.
            global::Java.Lang.Object.GetObject<Placement>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).WakeupTime = p0;
        }

        public virtual unsafe long WakeupTime {
            [Android.Runtime.Register ("getWakeupTime", "()J", "GetGetWakeupTimeHandler")]
            get {
                const string __id = "getWakeupTime.()J";
                return _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
            }
            [Android.Runtime.Register ("setWakeupTime", "(J)V", "GetSetWakeupTime_JHandler")]
            set {
                const string __id = "setWakeupTime.(J)V";
                // One stack-allocated slot matches the single J parameter in the setWakeupTime
                // signature.
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (value);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            }
        }

#pragma warning disable 1591

        static Delegate? cb_setValid_Z;
#pragma warning restore 1591

        static Delegate GetSetValid_ZHandler() {
            if (cb_setValid_Z == null)
                cb_setValid_Z = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, bool>)n_SetValid_Z);
            return cb_setValid_Z;
        }

        static void n_SetValid_Z(IntPtr jnienv, IntPtr native__this, bool p0) {
            // Forwards the flag to the managed SetValid, so an override runs.
            global::Java.Lang.Object.GetObject<Placement>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetValid(p0);
        }

        [Android.Runtime.Register ("setValid", "(Z)V", "GetSetValid_ZHandler")]
        public virtual unsafe void SetValid(bool p0) {
            const string __id = "setValid.(Z)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            // The bool is sent as the Java Z argument in the "(Z)V" signature.
            __args [0] = new JniArgumentValue (p0);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }

#pragma warning disable 1591

        static Delegate? cb_snooze_J;
#pragma warning restore 1591

        static Delegate GetSnooze_JHandler() {
            if (cb_snooze_J == null)
                cb_snooze_J = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, long>)n_Snooze_J);
            return cb_snooze_J;
        }

        static void n_Snooze_J(IntPtr jnienv, IntPtr native__this, long p0) {
            // Forwards the Java long argument unchanged to the virtual Snooze.
            global::Java.Lang.Object.GetObject<Placement>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).Snooze(p0);
        }

        [Android.Runtime.Register ("snooze", "(J)V", "GetSnooze_JHandler")]
        public virtual unsafe void Snooze(long p0) {
            const string __id = "snooze.(J)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (p0);
            // The argument is passed to the Java snooze method as is, and this wrapper checks no
            // range or sign.
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }

    }
}
