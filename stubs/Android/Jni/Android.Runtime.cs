// Stand-in of Android.Runtime's JNI layer: JNIEnv (strings, references, classes, method IDs and calls),
// JValue, the native-method wrapper, XAPeerMembers, the base of interface Invokers, and JavaList, a live
// view of a Java list.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Android.Emulation;
using Java.Interop;

namespace Android.Runtime
{
	[StructLayout(LayoutKind.Explicit, Size = 8)]
	public struct JValue
	{
		[FieldOffset(0)] readonly long j;
		public JValue(bool value) { j = value ? 1 : 0; }
		public JValue(int value) { j = value; }
		public JValue(long value) { j = value; }
		public JValue(IntPtr value) { j = (long)value; }
	}

	public static class JNINativeWrapper
	{
		public static Delegate CreateDelegate(Delegate dlg) => dlg;
	}

	public class XAPeerMembers : JniPeerMembers
	{
		public XAPeerMembers(string jniPeerTypeName, Type managedPeerType) : base(jniPeerTypeName, managedPeerType) { }
	}

	public static unsafe class JNIEnv
	{
		static readonly Dictionary<string, IntPtr> methodIds = new Dictionary<string, IntPtr>();
		static readonly Dictionary<IntPtr, string> methods = new Dictionary<IntPtr, string>();

		public static IntPtr NewString(string text) => Jvm.NewRef(text);

		public static string GetString(IntPtr handle, JniHandleOwnership transfer)
		{
			var s = (string)Jvm.Deref(handle);
			if (transfer != JniHandleOwnership.DoNotTransfer)
				Jvm.DeleteRef(handle);
			return s;
		}

		public static void DeleteLocalRef(IntPtr handle) => Jvm.DeleteRef(handle);
		public static void DeleteGlobalRef(IntPtr handle) => Jvm.DeleteRef(handle);
		public static IntPtr NewGlobalRef(IntPtr handle) => Jvm.NewRef(Jvm.Deref(handle));
		public static IntPtr ToLocalJniHandle(IJavaObject value) => value == null ? IntPtr.Zero : Jvm.NewRef(Jvm.Deref(value.Handle));

		public static IntPtr GetObjectClass(IntPtr handle) => Jvm.NewRef(Jvm.ClassOf(Jvm.Deref(handle)));
		public static bool IsInstanceOf(IntPtr handle, IntPtr clazz) => Jvm.ClassOf(Jvm.Deref(handle)).IsAssignableTo((JClass)Jvm.Deref(clazz));
		public static string GetClassNameFromInstance(IntPtr handle) => Jvm.ClassOf(Jvm.Deref(handle)).Name.Replace('/', '.');

		/// <summary>The ID of a method the class has or inherits; a Java NoSuchMethodError if it has none.</summary>
		public static IntPtr GetMethodID(IntPtr clazz, string name, string signature)
		{
			var cls = (JClass)Jvm.Deref(clazz);
			var member = name + "." + signature;
			if (cls.Find(member) == null)
				throw Jvm.ToManaged(new JavaException(new JNoSuchMethodError(cls.Name + "." + member)));
			lock (methods)
			{
				if (!methodIds.TryGetValue(member, out var id))
				{
					id = (IntPtr)(methods.Count + 1);
					methodIds[member] = id;
					methods[id] = member;
				}
				return id;
			}
		}

		/// <summary>Calls through a method ID dispatch virtually, on the object's own class.</summary>
		static object Call(IntPtr handle, IntPtr methodId, JValue* args)
		{
			string member;
			lock (methods)
				member = methods[methodId];
			return Jvm.CallFromManaged(Jvm.Deref(handle), null, member, (long*)args);
		}

		public static void CallVoidMethod(IntPtr handle, IntPtr methodId, JValue* args) => Call(handle, methodId, args);
		public static void CallVoidMethod(IntPtr handle, IntPtr methodId) => Call(handle, methodId, null);
		public static bool CallBooleanMethod(IntPtr handle, IntPtr methodId, JValue* args) => (bool)Call(handle, methodId, args);
		public static bool CallBooleanMethod(IntPtr handle, IntPtr methodId) => (bool)Call(handle, methodId, null);
		public static IntPtr CallObjectMethod(IntPtr handle, IntPtr methodId, JValue* args) => Jvm.NewRef(Call(handle, methodId, args));
		public static IntPtr CallObjectMethod(IntPtr handle, IntPtr methodId) => Jvm.NewRef(Call(handle, methodId, null));

		/// <summary>A new object of the named class; for a class made for a managed type, its constructor waits for FinishCreateInstance.</summary>
		public static IntPtr StartCreateInstance(string jniClassName, string constructorSignature, params JValue[] constructorArguments)
		{
			var cls = Jvm.FindClass(jniClassName);
			if (cls.Managed != null)
				return Jvm.NewRef(Jvm.Alloc(cls));
			fixed (JValue* args = constructorArguments)
				return Jvm.NewRef(Jvm.CallFromManaged(null, cls, "<init>." + constructorSignature, (long*)args));
		}

		public static void FinishCreateInstance(IntPtr instance, string constructorSignature, params JValue[] constructorArguments)
		{
			var o = Jvm.Deref(instance);
			var cls = Jvm.ClassOf(o);
			if (cls.Managed == null)
				return;
			fixed (JValue* args = constructorArguments)
				Jvm.CallFromManaged(o, cls.FirstJavaClass(), "<init>." + constructorSignature, (long*)args);
		}

		/// <summary>A managed copy of a Java array, its elements as elementType.</summary>
		public static Array GetArray(IntPtr array, JniHandleOwnership transfer, Type elementType)
		{
			if (array == IntPtr.Zero)
				return null;
			var source = (Array)Jvm.Deref(array);
			var result = Array.CreateInstance(elementType, source.Length);
			for (int i = 0; i < source.Length; i++)
				result.SetValue(Jvm.ManagedOf(source.GetValue(i), elementType), i);
			if (transfer != JniHandleOwnership.DoNotTransfer)
				Jvm.DeleteRef(array);
			return result;
		}
	}

	/// <summary>
	/// What every interface Invoker shares (generated code repeats it in each): it wraps a Java object
	/// that implements the Java interface of its peer members, checked before the handle is kept, and
	/// calls its methods through the object's own class.
	/// </summary>
	public abstract class InterfaceInvoker : Java.Lang.Object
	{
		protected IntPtr class_ref;

		protected override IntPtr ThresholdClass => class_ref;

		protected override Type ThresholdType => JniPeerMembers.ManagedPeerType;

		protected InterfaceInvoker(IntPtr handle, JniHandleOwnership transfer, JniPeerMembers members) : base(Validate(handle, members), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass(Handle);
			class_ref = JNIEnv.NewGlobalRef(local_ref);
			JNIEnv.DeleteLocalRef(local_ref);
		}

		static IntPtr Validate(IntPtr handle, JniPeerMembers members)
		{
			if (!JNIEnv.IsInstanceOf(handle, members.JniPeerType.PeerReference.Handle))
				throw new InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance(handle), members.ManagedPeerType.Name.Replace("Invoker", "")));
			return handle;
		}

		protected override void Dispose(bool disposing)
		{
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef(class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose(disposing);
		}
	}

	/// <summary>A live view of a Java list: reads and writes go to the Java object.</summary>
	[Register("java/util/ArrayList", DoNotGenerateAcw = true)]
	public class JavaList : Java.Lang.Object, IEnumerable
	{
		public JavaList(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

		protected object Call(string member, params object[] args)
		{
			try { return Jvm.Invoke(Jvm.Deref(Handle), member, args); }
			catch (JavaException e) { throw Jvm.ToManaged(e); }
		}

		public int Count => (int)Call("size.()I");

		public object this[int index] => Jvm.ManagedOf(Call("get.(I)Ljava/lang/Object;", index), typeof(object));

		public IEnumerator GetEnumerator()
		{
			for (int i = 0; i < Count; i++)
				yield return this[i];
		}
	}

	[Register("java/util/ArrayList", DoNotGenerateAcw = true)]
	public class JavaList<T> : JavaList, IList<T>
	{
		public JavaList(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

		/// <summary>The list's managed peer when it is an IList&lt;T&gt;, otherwise a new view; 0 gives null.</summary>
		public static IList<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle == IntPtr.Zero)
				return null;
			if (Jvm.PeerOf(Jvm.Deref(handle)) is IList<T> list)
			{
				if (transfer != JniHandleOwnership.DoNotTransfer)
					Jvm.DeleteRef(handle);
				return list;
			}
			return new JavaList<T>(handle, transfer);
		}

		/// <summary>A local reference to the Java list: the same one for a view, a new java.util.ArrayList of the items otherwise.</summary>
		public static IntPtr ToLocalJniHandle(ICollection<T> items)
		{
			if (items == null)
				return IntPtr.Zero;
			if (items is JavaList view)
				return Jvm.NewRef(Jvm.Deref(view.Handle));
			return Jvm.NewRef(new JArrayList(items.Select(i => Jvm.JavaOf(i))));
		}

		public new T this[int index]
		{
			get => (T)Jvm.ManagedOf(Call("get.(I)Ljava/lang/Object;", index), typeof(T));
			set => Call("set.(ILjava/lang/Object;)Ljava/lang/Object;", index, Jvm.JavaOf(value));
		}

		public bool IsReadOnly => false;
		public int IndexOf(T item) => (int)Call("indexOf.(Ljava/lang/Object;)I", Jvm.JavaOf(item));
		public void Insert(int index, T item) => Call("add.(ILjava/lang/Object;)V", index, Jvm.JavaOf(item));
		public void RemoveAt(int index) => Call("remove.(I)Ljava/lang/Object;", index);
		public void Add(T item) => Call("add.(Ljava/lang/Object;)Z", Jvm.JavaOf(item));
		public void Clear() => Call("clear.()V");
		public bool Contains(T item) => (bool)Call("contains.(Ljava/lang/Object;)Z", Jvm.JavaOf(item));
		public bool Remove(T item) => (bool)Call("remove.(Ljava/lang/Object;)Z", Jvm.JavaOf(item));

		public void CopyTo(T[] array, int arrayIndex)
		{
			for (int i = 0; i < Count; i++)
				array[arrayIndex + i] = this[i];
		}

		public new IEnumerator<T> GetEnumerator()
		{
			for (int i = 0; i < Count; i++)
				yield return this[i];
		}
	}
}
