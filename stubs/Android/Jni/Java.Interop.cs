// Stand-in of Java.Interop's peer-member tables, through which generated binding code calls Java by
// encoded member name ("name.(args)ret"): constructors, virtual and non-virtual instance calls, static
// methods and static fields.
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using Android.Emulation;
using Android.Runtime;

namespace Java.Interop
{
	public interface IJavaPeerable
	{
	}

	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method)]
	public sealed class JavaTypeParametersAttribute : Attribute
	{
		public JavaTypeParametersAttribute(string[] typeParameters) { TypeParameters = typeParameters; }
		public string[] TypeParameters { get; }
	}

	public readonly struct JniObjectReference
	{
		public JniObjectReference(IntPtr handle) { Handle = handle; }
		public IntPtr Handle { get; }
	}

	[StructLayout(LayoutKind.Explicit, Size = 8)]
	public struct JniArgumentValue
	{
		[FieldOffset(0)] readonly long j;
		public JniArgumentValue(bool value) { j = value ? 1 : 0; }
		public JniArgumentValue(int value) { j = value; }
		public JniArgumentValue(long value) { j = value; }
		public JniArgumentValue(IntPtr value) { j = (long)value; }
	}

	public sealed class JniType
	{
		readonly string name;
		readonly Type hint;
		IntPtr reference;

		internal JniType(string name, Type hint) { this.name = name; this.hint = hint; }

		internal JClass Class => Jvm.FindClass(name, hint);

		/// <summary>A global reference to the class, made on first use and kept for the life of the process.</summary>
		public JniObjectReference PeerReference
		{
			get
			{
				if (reference == IntPtr.Zero)
				{
					var h = Jvm.NewRef(Class);
					if (Interlocked.CompareExchange(ref reference, h, IntPtr.Zero) != IntPtr.Zero)
						Jvm.DeleteRef(h);
				}
				return new JniObjectReference(reference);
			}
		}
	}

	public class JniPeerMembers
	{
		public JniPeerMembers(string jniPeerTypeName, Type managedPeerType)
		{
			JniPeerType = new JniType(jniPeerTypeName, managedPeerType);
			ManagedPeerType = managedPeerType;
			InstanceMethods = new JniInstanceMethods(this);
			StaticMethods = new JniStaticMethods(this);
			StaticFields = new JniStaticFields(this);
		}

		public JniType JniPeerType { get; }
		public Type ManagedPeerType { get; }
		public JniInstanceMethods InstanceMethods { get; }
		public JniStaticMethods StaticMethods { get; }
		public JniStaticFields StaticFields { get; }

		public sealed unsafe class JniInstanceMethods
		{
			readonly JniPeerMembers members;
			internal JniInstanceMethods(JniPeerMembers members) { this.members = members; }

			/// <summary>
			/// For the bound type itself, a new Java object of its class (constructor run); for a managed
			/// subclass, an object of the class made for it, whose constructor FinishCreateInstance runs.
			/// </summary>
			public JniObjectReference StartCreateInstance(string constructorSignature, Type declaringType, JniArgumentValue* parameters)
			{
				if (declaringType == members.ManagedPeerType)
					return new JniObjectReference(Jvm.NewRef(Jvm.CallFromManaged(null, members.JniPeerType.Class, "<init>." + constructorSignature, (long*)parameters)));
				return new JniObjectReference(Jvm.NewRef(Jvm.Alloc(Jvm.ClassFor(declaringType))));
			}

			public void FinishCreateInstance(string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters)
			{
				if (self.GetType() != members.ManagedPeerType)
					Jvm.CallFromManaged(Jvm.Deref(Peer(self).Handle), members.JniPeerType.Class, "<init>." + constructorSignature, (long*)parameters);
			}

			/// <summary>
			/// A virtual call when self is of its threshold type (a binding's own type); for a managed
			/// subclass, a non-virtual call of the threshold class's implementation, so that base.X()
			/// inside an override reaches Java and not the override again.
			/// </summary>
			object Invoke(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
				var (handle, type, cls) = Peer(self);
				return Jvm.CallFromManaged(Jvm.Deref(handle), self.GetType() == type ? null : (JClass)Jvm.Deref(cls), encodedMember, (long*)parameters);
			}

			static (IntPtr Handle, Type ThresholdType, IntPtr ThresholdClass) Peer(IJavaPeerable self) => self switch
			{
				Java.Lang.Object o => (o.Handle, o.JniThresholdType, o.JniThresholdClass),
				Java.Lang.Throwable t => (t.Handle, t.JniThresholdType, t.JniThresholdClass),
				_ => throw new ArgumentException("not a Java peer", nameof(self)),
			};

			public JniObjectReference InvokeVirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) =>
				new JniObjectReference(Jvm.NewRef(Invoke(encodedMember, self, parameters)));

			public void InvokeVirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Invoke(encodedMember, self, parameters);

			public bool InvokeVirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (bool)Invoke(encodedMember, self, parameters);

			public long InvokeVirtualInt64Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (long)Invoke(encodedMember, self, parameters);
		}

		public sealed unsafe class JniStaticMethods
		{
			readonly JniPeerMembers members;
			internal JniStaticMethods(JniPeerMembers members) { this.members = members; }

			object Invoke(string encodedMember, JniArgumentValue* parameters) => Jvm.CallFromManaged(null, members.JniPeerType.Class, encodedMember, (long*)parameters);

			public JniObjectReference InvokeObjectMethod(string encodedMember, JniArgumentValue* parameters) => new JniObjectReference(Jvm.NewRef(Invoke(encodedMember, parameters)));

			public void InvokeVoidMethod(string encodedMember, JniArgumentValue* parameters) => Invoke(encodedMember, parameters);

			public bool InvokeBooleanMethod(string encodedMember, JniArgumentValue* parameters) => (bool)Invoke(encodedMember, parameters);
		}

		public sealed unsafe class JniStaticFields
		{
			readonly JniPeerMembers members;
			internal JniStaticFields(JniPeerMembers members) { this.members = members; }

			public JniObjectReference GetObjectValue(string encodedMember) =>
				new JniObjectReference(Jvm.NewRef(Jvm.CallFromManaged(null, members.JniPeerType.Class, encodedMember, null)));
		}
	}

	public static class JavaObjectExtensions
	{
		/// <summary>The same Java object as a TResult: itself when it is one, otherwise a wrapper after an instanceof check.</summary>
		public static TResult JavaCast<TResult>(this IJavaObject instance) where TResult : class, IJavaObject
		{
			if (instance == null)
				return null;
			if (instance is TResult result)
				return result;
			var reg = typeof(TResult).GetCustomAttribute<RegisterAttribute>(false);
			if (!typeof(TResult).IsInterface && !Jvm.ClassOf(Jvm.Deref(instance.Handle)).IsAssignableTo(Jvm.FindClass(reg.Name, typeof(TResult))))
				throw new InvalidCastException($"Unable to convert instance of type '{Jvm.ClassOf(Jvm.Deref(instance.Handle)).Name}' to type '{reg.Name}'.");
			return (TResult)Jvm.GetObject(instance.Handle, JniHandleOwnership.DoNotTransfer, typeof(TResult));
		}
	}
}
