// Stand-in of the Java types and Android.Runtime attributes that the game and the binding name.
using System;

namespace Java.Lang
{
	public partial class Object : IDisposable, Android.Runtime.IJavaObject
	{
		public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }
		protected virtual void Dispose(bool disposing) => Android.Emulation.Jvm.Release(ref handle, this);
	}

	public partial class Throwable : System.Exception, Android.Runtime.IJavaObject
	{
		public Throwable() { }
		public Throwable(string message) : base(message) { }
		public Throwable(string message, Throwable cause) : base(message, cause) { }
		public Throwable Cause => InnerException as Throwable;
		public virtual string LocalizedMessage => Message;
		/// <summary>
		/// Does nothing here and keeps the handle, unlike Mono.Android's Throwable, whose Dispose
		/// releases its Java reference.
		/// </summary>
		public void Dispose() { }
	}

	public partial class Exception : Throwable
	{
		public Exception() { }
		public Exception(string message) : base(message) { }
		public Exception(string message, Throwable cause) : base(message, cause) { }
	}

	public partial class RuntimeException : Exception
	{
		public RuntimeException() { }
		public RuntimeException(string message) : base(message) { }
	}

	public partial class IllegalStateException : RuntimeException
	{
		public IllegalStateException(string message) : base(message) { }
	}
}

namespace Java.IO
{
	public class FileDescriptor : Java.Lang.Object
	{
		public FileDescriptor(string path) { Path = path; }
		internal string Path { get; }
	}

	public partial class File : Java.Lang.Object
	{
		/// <summary>
		/// Keeps the path as given, unlike Java's getAbsolutePath, which resolves a relative path
		/// against the working directory.
		/// </summary>
		public File(string path) { AbsolutePath = path; }
		public string AbsolutePath { get; }
		public string Path => AbsolutePath;
		public override string ToString() => AbsolutePath;
	}

	public partial class IOException : Java.Lang.Exception
	{
		public IOException(string message) : base(message) { }
	}

	public class FileNotFoundException : IOException
	{
		public FileNotFoundException(string message) : base(message) { }
	}
}

namespace Android.Runtime
{
	public interface IJavaObject : IDisposable
	{
		IntPtr Handle { get; }
	}

	public enum JniHandleOwnership { DoNotTransfer = 0, TransferLocalRef = 1, TransferGlobalRef = 2 }

	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Constructor | AttributeTargets.Field, AllowMultiple = false)]
	public sealed class RegisterAttribute : Attribute
	{
		public RegisterAttribute(string name) { Name = name; }
		public RegisterAttribute(string name, string signature, string connector) { Name = name; Signature = signature; Connector = connector; }
		public string Name { get; }
		public string Signature { get; }
		public string Connector { get; }
		public bool DoNotGenerateAcw { get; set; }
		public int ApiSince { get; set; }
	}

	[AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Field | AttributeTargets.Property)]
	public sealed class GeneratedEnumAttribute : Attribute
	{
	}
}
