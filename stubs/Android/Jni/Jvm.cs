// Stand-in of the Java VM that Xamarin.Android's JNI layer talks to, run in process: Java objects (the
// Java-side classes, written in C# and marked [JavaClass]; strings; arrays; and the Android stand-in's
// own managed objects, which are their own Java objects), local and global references, classes found by
// JNI name, managed peers, and the calls and exceptions that cross between Java and managed code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Threading;
using Android.Runtime;

namespace Android.Emulation
{
	/// <summary>A class of the Java side, by JNI name, with the interfaces it implements (all of them, flattened).</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class JavaClassAttribute : Attribute
	{
		public JavaClassAttribute(string name, params string[] interfaces) { Name = name; Interfaces = interfaces; }
		public string Name { get; }
		public string[] Interfaces { get; }
	}

	/// <summary>A member of a Java-side class by its encoded name: "name.(args)ret", "&lt;init&gt;.(args)V" on a constructor, "name.Ltype;" on a static field.</summary>
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Field)]
	public sealed class JavaMemberAttribute : Attribute
	{
		public JavaMemberAttribute(string name) { Name = name; }
		public string Name { get; }
	}

	/// <summary>Names an assembly of Java-side classes (a binding's "jar") that the VM loads with the assembly carrying it.</summary>
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class JavaLibraryAttribute : Attribute
	{
		public JavaLibraryAttribute(string name) { Name = name; }
		public string Name { get; }
	}

	/// <summary>A Java exception thrown on the Java side.</summary>
	public sealed class JavaException : Exception
	{
		public JavaException(JThrowable throwable) : base(throwable.ToString()) { Throwable = throwable; }
		public JThrowable Throwable { get; }
	}

	[JavaClass("java/lang/Object")]
	public class JObject
	{
		JClass cls;
		public JClass Class { get => cls ??= Jvm.ClassOfImpl(GetType()); internal set => cls = value; }

		/// <summary>The managed object that stands for this Java object, once there is one.</summary>
		internal object Peer;

		[JavaMember("<init>.()V")]
		public JObject() { }

		[JavaMember("toString.()Ljava/lang/String;")]
		public override string ToString() => Class.Name.Replace('/', '.') + "@" + RuntimeHelpers.GetHashCode(this).ToString("x");
	}

	[JavaClass("java/lang/Class")]
	public sealed class JClass : JObject
	{
		readonly HashSet<string> interfaces;
		readonly Type declaring;
		Dictionary<string, Func<object, object[], object>> members;

		internal JClass(string name, JClass super, Type declaring, Type managed, IEnumerable<string> interfaces)
		{
			Name = name;
			Super = super;
			this.declaring = declaring;
			Managed = managed;
			Impl = declaring ?? super?.Impl ?? typeof(JObject);
			this.interfaces = new HashSet<string>(interfaces);
		}

		public string Name { get; }
		public JClass Super { get; }
		/// <summary>The C# type of its instances.</summary>
		internal Type Impl { get; }
		/// <summary>The managed type this class was made for (a Java callable wrapper), or null.</summary>
		internal Type Managed { get; }

		public bool IsAssignableTo(JClass other)
		{
			for (var c = this; c != null; c = c.Super)
				if (c == other || c.interfaces.Contains(other.Name))
					return true;
			return false;
		}

		/// <summary>The member as a virtual call from this class finds it; constructors are not inherited.</summary>
		internal Func<object, object[], object> Find(string member)
		{
			for (var c = this; c != null; c = c.Super)
			{
				var m = LazyInitializer.EnsureInitialized(ref c.members, () => c.Managed == null && c.declaring == null ? new Dictionary<string, Func<object, object[], object>>()
					: c.Managed != null ? Jvm.ManagedMembers(c.Managed) : Jvm.JavaMembers(c.declaring));
				if (m.TryGetValue(member, out var f))
					return f;
				if (member.StartsWith("<init>"))
					break;
			}
			return null;
		}

		internal JClass FirstJavaClass() => Managed == null ? this : Super.FirstJavaClass();
	}

	public static class Jvm
	{
		// ---- references ----
		static readonly Dictionary<IntPtr, object> refs = new Dictionary<IntPtr, object>();
		static long lastRef = 0x1000;

		/// <summary>A new reference to a Java object (local and global ones alike); null gives 0.</summary>
		public static IntPtr NewRef(object o)
		{
			if (o == null)
				return IntPtr.Zero;
			var h = (IntPtr)Interlocked.Increment(ref lastRef);
			lock (refs)
				refs[h] = o;
			return h;
		}

		public static object Deref(IntPtr h)
		{
			if (h == IntPtr.Zero)
				return null;
			lock (refs)
				return refs.TryGetValue(h, out var o) ? o : throw new InvalidOperationException("JNI ERROR: use of deleted or invalid reference 0x" + h.ToString("x"));
		}

		public static void DeleteRef(IntPtr h)
		{
			lock (refs)
				refs.Remove(h);
		}

		// ---- classes ----
		static readonly Dictionary<string, JClass> classes = new Dictionary<string, JClass>();
		static readonly Dictionary<Type, JClass> managedClasses = new Dictionary<Type, JClass>();
		static readonly Dictionary<string, Type> javaTypes = new Dictionary<string, Type>();
		static readonly Dictionary<string, List<Type>> registered = new Dictionary<string, List<Type>>();
		static readonly HashSet<Assembly> scanned = new HashSet<Assembly>();

		/// <summary>Reads the Java-side classes and [Register]ed types of the assemblies loaded since the last look.</summary>
		static void Scan()
		{
			foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
				Scan(asm);
		}

		static void Scan(Assembly asm)
		{
			if (!scanned.Add(asm) || asm != typeof(Jvm).Assembly && !asm.GetReferencedAssemblies().Any(r => r.Name == "Mono.Android"))
				return;
			Type[] types;
			try { types = asm.GetTypes(); }
			catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
			foreach (var t in types)
			{
				var java = t.GetCustomAttribute<JavaClassAttribute>(false);
				if (java != null)
					javaTypes[java.Name] = t;
				var reg = t.GetCustomAttribute<RegisterAttribute>(false);
				if (reg != null && !t.IsGenericTypeDefinition)
				{
					if (!registered.TryGetValue(reg.Name, out var list))
						registered[reg.Name] = list = new List<Type>();
					list.Add(t);
				}
			}
			foreach (var lib in asm.GetCustomAttributes<JavaLibraryAttribute>())
				Scan(Assembly.Load(lib.Name));
		}

		/// <summary>The class of that JNI name; hint is the managed type that names it, for a class only managed code defines.</summary>
		public static JClass FindClass(string name, Type hint = null)
		{
			lock (classes)
			{
				if (classes.TryGetValue(name, out var c))
					return c;
				Scan();
				if (name == "java/lang/String" || name.StartsWith("["))
					return Define(name, FindClass("java/lang/Object"), null, null, Array.Empty<string>());
				if (javaTypes.TryGetValue(name, out var java))
				{
					var attr = java.GetCustomAttribute<JavaClassAttribute>(false);
					return Define(name, java == typeof(JObject) ? null : ClassOfImpl(java.BaseType), java, null, attr.Interfaces);
				}
				hint ??= registered.TryGetValue(name, out var types) ? types.OrderBy(t => t.IsInterface ? 0 : 1).First() : null;
				if (hint == null)
					throw new JavaException(new JNoClassDefFoundError(name));
				if (!IsBound(hint) && !hint.IsInterface)
					return ClassFor(hint);
				return Define(name, hint.IsInterface ? null : ClassFor(hint.BaseType), null, null, InterfaceNames(hint.GetInterfaces()));
			}
		}

		static JClass Define(string name, JClass super, Type declaring, Type managed, IEnumerable<string> interfaces)
		{
			var c = new JClass(name, super, declaring, managed, interfaces);
			classes[name] = c;
			return c;
		}

		internal static JClass ClassOfImpl(Type impl) => FindClass(impl.GetCustomAttribute<JavaClassAttribute>(false).Name);

		static bool IsBound(Type t) => t.GetCustomAttribute<RegisterAttribute>(false)?.DoNotGenerateAcw == true;

		static IEnumerable<string> InterfaceNames(IEnumerable<Type> types) =>
			types.Select(i => i.GetCustomAttribute<RegisterAttribute>(false)?.Name).Where(n => n != null);

		/// <summary>
		/// The Java class of a managed type: the class it binds, or for a managed subclass a class made
		/// for it (its Java callable wrapper) under the nearest bound base, implementing its Java interfaces.
		/// </summary>
		internal static JClass ClassFor(Type t)
		{
			lock (classes)
			{
				if (managedClasses.TryGetValue(t, out var c))
					return c;
				var reg = t.GetCustomAttribute<RegisterAttribute>(false);
				if (reg != null && reg.DoNotGenerateAcw)
					c = FindClass(reg.Name, t);
				else
				{
					var boundBase = t.BaseType;
					while (!IsBound(boundBase))
						boundBase = boundBase.BaseType;
					var name = reg?.Name ?? "mono/" + t.FullName.Replace('.', '/').Replace('+', '_');
					c = Define(name, ClassFor(t.BaseType), null, t, InterfaceNames(t.GetInterfaces().Except(boundBase.GetInterfaces())));
				}
				managedClasses[t] = c;
				return c;
			}
		}

		public static JClass ClassOf(object o) => o switch
		{
			JObject j => j.Class,
			string => FindClass("java/lang/String"),
			Array => FindClass("[Ljava/lang/Object;"),
			_ => ClassFor(o.GetType()),
		};

		/// <summary>A new instance of the class, its constructor not yet run.</summary>
		internal static JObject Alloc(JClass c)
		{
			var o = (JObject)RuntimeHelpers.GetUninitializedObject(c.Impl);
			o.Class = c;
			return o;
		}

		// ---- members and calls ----
		internal static Dictionary<string, Func<object, object[], object>> JavaMembers(Type declaring)
		{
			var d = new Dictionary<string, Func<object, object[], object>>();
			foreach (var m in declaring.GetMembers(BindingFlags.DeclaredOnly | BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				var name = m.GetCustomAttribute<JavaMemberAttribute>()?.Name;
				if (name == null)
					continue;
				d[name] = m switch
				{
					ConstructorInfo c => (self, args) => Reflect(() => self == null ? c.Invoke(args) : c.Invoke(self, args), true),
					MethodInfo mi => (self, args) => Reflect(() => mi.Invoke(mi.IsStatic ? null : self, args), true),
					_ => (self, args) => ((FieldInfo)m).GetValue(null),
				};
			}
			return d;
		}

		/// <summary>A reflected call, its exception as it was thrown; a null dereference in Java-side code is Java's NullPointerException.</summary>
		static object Reflect(Func<object> call, bool java = false)
		{
			try { return call(); }
			catch (TargetInvocationException e) when (java && e.InnerException is NullReferenceException) { throw new JavaException(new JNullPointerException(e.InnerException.Message)); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
		}

		/// <summary>
		/// The members Java reaches on a managed type, through the handlers that its Register connectors
		/// name: the bound base classes' virtual members that the type overrides, and the methods of the
		/// Java interfaces it implements beyond its bound base.
		/// </summary>
		internal static Dictionary<string, Func<object, object[], object>> ManagedMembers(Type t)
		{
			var d = new Dictionary<string, Func<object, object[], object>>();
			var boundBase = t.BaseType;
			while (!IsBound(boundBase))
				boundBase = boundBase.BaseType;
			for (var b = boundBase; b != typeof(object); b = b.BaseType)
				foreach (var m in b.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					var reg = m.GetCustomAttribute<RegisterAttribute>();
					if (reg == null || string.IsNullOrEmpty(reg.Connector) || !m.IsVirtual || m.IsFinal)
						continue;
					var impl = t.GetMethod(m.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, m.GetParameters().Select(p => p.ParameterType).ToArray(), null);
					if (impl != null && !IsBound(impl.DeclaringType))
						AddHandler(d, reg, b.GetMethod(reg.Connector, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic));
				}
			foreach (var i in t.GetInterfaces().Except(boundBase.GetInterfaces()))
				foreach (var m in i.GetMethods())
				{
					var reg = m.GetCustomAttribute<RegisterAttribute>();
					if (reg?.Connector == null || !reg.Connector.Contains(':'))
						continue;
					var parts = reg.Connector.Split(':', 2);
					var invoker = Type.GetType(parts[1].Replace('/', '+'), true);
					AddHandler(d, reg, invoker.GetMethod(parts[0], BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic));
				}
			return d;
		}

		static void AddHandler(Dictionary<string, Func<object, object[], object>> d, RegisterAttribute reg, MethodInfo getHandler)
		{
			var handler = (Delegate)getHandler.Invoke(null, null);
			var member = reg.Name + "." + reg.Signature;
			d[member] = (self, args) => CallManaged(handler, member, self, args);
		}

		/// <summary>Java calling a managed handler: references go as new local references, which are freed when it returns.</summary>
		static object CallManaged(Delegate handler, string member, object self, object[] args)
		{
			var kinds = ParamKinds(member);
			var p = new object[args.Length + 2];
			p[0] = IntPtr.Zero;
			p[1] = NewRef(self);
			for (int i = 0; i < args.Length; i++)
				p[i + 2] = kinds[i] == 'L' ? NewRef(args[i]) : args[i];
			object result;
			try
			{
				result = handler.DynamicInvoke(p);
			}
			catch (TargetInvocationException e)
			{
				throw new JavaException(ToJava(e.InnerException));
			}
			finally
			{
				for (int i = 1; i < p.Length; i++)
					if (p[i] is IntPtr h)
						DeleteRef(h);
			}
			if (ReturnKind(member) != 'L')
				return result;
			var o = Deref((IntPtr)result);
			DeleteRef((IntPtr)result);
			return o;
		}

		/// <summary>A virtual call of a Java method from Java-side code: args and result are Java objects and boxed primitives.</summary>
		public static object Invoke(object target, string member, params object[] args) => Call(target, null, member, args);

		/// <summary>A call with virtual dispatch, or a non-virtual one of the implementation in cls.</summary>
		internal static object Call(object target, JClass cls, string member, object[] args)
		{
			if (target == null && cls == null)
				throw new JavaException(new JNullPointerException("Attempt to invoke " + member + " on a null object reference"));
			var f = (cls ?? ClassOf(target)).Find(member) ?? throw new JavaException(new JNoSuchMethodError((cls ?? ClassOf(target)).Name + "." + member));
			var kinds = ParamKinds(member);
			for (int i = 0; i < args.Length; i++)
				args[i] = kinds[i] switch { 'Z' => Convert.ToBoolean(args[i]), 'I' => Convert.ToInt32(args[i]), 'J' => Convert.ToInt64(args[i]), _ => args[i] };
			return f(target, args);
		}

		/// <summary>A call from managed code: arguments read as JNI values; a Java exception comes back as a managed one.</summary>
		internal static unsafe object CallFromManaged(object target, JClass cls, string member, long* args)
		{
			var kinds = ParamKinds(member);
			var a = new object[kinds.Length];
			for (int i = 0; i < a.Length; i++)
				a[i] = kinds[i] switch { 'Z' => (args[i] & 0xff) != 0, 'I' => (int)args[i], 'J' => args[i], _ => Deref((IntPtr)args[i]) };
			try
			{
				return Call(target, cls, member, a);
			}
			catch (JavaException e)
			{
				throw ToManaged(e);
			}
		}

		/// <summary>The kinds of a member's parameters: Z, I, J, or L for any reference.</summary>
		static char[] ParamKinds(string member)
		{
			var kinds = new List<char>();
			int i = member.IndexOf('(') + 1;
			while (i > 0 && member[i] != ')')
			{
				char k = member[i];
				while (member[i] == '[')
					i++;
				if (member[i] == 'L')
					i = member.IndexOf(';', i);
				i++;
				kinds.Add(k == 'L' || k == '[' ? 'L' : k);
			}
			return kinds.ToArray();
		}

		internal static char ReturnKind(string member)
		{
			char k = member[member.IndexOf(')') + 1];
			return k == '[' ? 'L' : k;
		}

		// ---- managed peers ----
		static readonly object peerLock = new object();

		/// <summary>The managed object that stands for a Java object: its registered peer, or the object itself for the Android stand-in's own objects.</summary>
		internal static object PeerOf(object o) => o is JObject j ? j.Peer : o as IJavaObject;

		/// <summary>A Java object as managed code sees it: strings as they are, other objects as the given type (or Java.Lang.Object).</summary>
		internal static object ManagedOf(object java, Type type)
		{
			bool peerType = typeof(IJavaObject).IsAssignableFrom(type);
			if (java == null || java is string && !peerType)
				return java;
			return GetObject(NewRef(java), JniHandleOwnership.TransferLocalRef, peerType ? type : typeof(Java.Lang.Object));
		}

		internal static object JavaOf(object managed) => managed is IJavaObject j ? Deref(j.Handle) : managed;

		/// <summary>The reference a managed peer keeps: adopted, or its own copy when not transferred; the peer is registered.</summary>
		internal static IntPtr Adopt(IntPtr value, JniHandleOwnership transfer, object peer)
		{
			var h = transfer == JniHandleOwnership.DoNotTransfer ? NewRef(Deref(value)) : value;
			if (Deref(h) is JObject j)
				lock (peerLock)
					j.Peer ??= peer;
			return h;
		}

		/// <summary>
		/// The Java object of a managed object passed to Java for the first time: the object itself
		/// (its class made from its type), or for a managed throwable a Java throwable whose peer it is.
		/// </summary>
		internal static IntPtr HandleOf(object managed, ref IntPtr handle, bool bound)
		{
			if (handle == IntPtr.Zero && !bound)
				Attach(managed, ref handle);
			return handle;
		}

		static void Attach(object managed, ref IntPtr handle)
		{
			object java = managed;
			if (managed is Java.Lang.Throwable t)
			{
				var jt = (JThrowable)Alloc(ClassFor(t.GetType()));
				jt.Message = t.Message;
				jt.Cause = t.InnerException == null ? null : ToJava(t.InnerException);
				jt.Peer = t;
				java = jt;
			}
			var h = NewRef(java);
			if (Interlocked.CompareExchange(ref handle, h, IntPtr.Zero) != IntPtr.Zero)
				DeleteRef(h);
		}

		internal static void Release(ref IntPtr handle, object peer)
		{
			var h = Interlocked.Exchange(ref handle, IntPtr.Zero);
			if (h == IntPtr.Zero)
				return;
			if (Deref(h) is JObject j)
				lock (peerLock)
					if (j.Peer == peer)
						j.Peer = null;
			DeleteRef(h);
		}

		/// <summary>
		/// The managed object for a Java object: its peer when that is a T, otherwise a new wrapper, through
		/// the Invoker of an interface, or the most derived bound class of its Java class.
		/// </summary>
		public static IJavaObject GetObject(IntPtr handle, JniHandleOwnership transfer, Type type)
		{
			if (handle == IntPtr.Zero)
				return null;
			var o = Deref(handle);
			var peer = PeerOf(o);
			if (peer != null && type.IsInstanceOfType(peer))
			{
				if (transfer != JniHandleOwnership.DoNotTransfer)
					DeleteRef(handle);
				return (IJavaObject)peer;
			}
			var wrapper = type.IsInterface ? InvokerOf(type) : BoundType(ClassOf(o), type);
			return (IJavaObject)Reflect(() => Activator.CreateInstance(wrapper, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { handle, transfer }, null));
		}

		static Type InvokerOf(Type iface)
		{
			var name = iface.GetCustomAttribute<RegisterAttribute>(false).Connector;
			return iface.Assembly.GetType(name.Replace('/', '+'), true);
		}

		static Type BoundType(JClass c, Type wanted)
		{
			lock (classes)
			{
				Scan();
				for (; c != null; c = c.Super)
					if (registered.TryGetValue(c.Name, out var types))
					{
						var t = types.FirstOrDefault(t => !t.IsInterface && !t.IsAbstract && IsBound(t) && wanted.IsAssignableFrom(t) && t.GetCustomAttribute<ObsoleteAttribute>() == null);
						if (t != null)
							return t;
					}
			}
			return wanted;
		}

		// ---- exceptions ----

		/// <summary>The Java throwable for a managed exception: a managed throwable's own Java object, otherwise a proxy that carries it.</summary>
		internal static JThrowable ToJava(Exception e) =>
			e is Java.Lang.Throwable t ? (JThrowable)Deref(t.Handle) : new JavaProxyThrowable(e);

		/// <summary>The managed exception for a Java one; a managed exception that crossed into Java and back is itself again.</summary>
		internal static Exception ToManaged(JavaException e)
		{
			if (e.Throwable is JavaProxyThrowable p)
				ExceptionDispatchInfo.Capture(p.Managed).Throw();
			return (Exception)GetObject(NewRef(e.Throwable), JniHandleOwnership.TransferLocalRef, typeof(Java.Lang.Throwable));
		}

		internal static string MessageOf(IntPtr handle) => (Deref(handle) as JThrowable)?.Message;

		internal static Exception CauseOf(IntPtr handle)
		{
			var cause = (Deref(handle) as JThrowable)?.Cause;
			return cause is JavaProxyThrowable p ? p.Managed : cause == null ? null : (Exception)GetObject(NewRef(cause), JniHandleOwnership.TransferLocalRef, typeof(Java.Lang.Throwable));
		}
	}
}
