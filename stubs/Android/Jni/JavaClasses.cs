// Stand-in of the Java side of the java.lang, java.util and java.util.concurrent classes that the binding
// names: throwables, enums, threads, the array list behind JavaList, executors and futures.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Android.Emulation
{
	[JavaClass("java/lang/Throwable")]
	public class JThrowable : JObject
	{
		public JThrowable(string message, JThrowable cause = null) { Message = message; Cause = cause; }
		public string Message { get; internal set; }
		public JThrowable Cause { get; internal set; }

		[JavaMember("getMessage.()Ljava/lang/String;")]
		string GetMessage() => Message;

		/// <summary>
		/// Nested class names show with '.' here, where Java's Throwable.toString keeps the '$'
		/// that Class.getName gives.
		/// </summary>
		public override string ToString() => Class.Name.Replace('/', '.').Replace('$', '.') + (Message == null ? "" : ": " + Message);
	}

	[JavaClass("java/lang/Exception")]
	public class JException : JThrowable { public JException(string message, JThrowable cause = null) : base(message, cause) { } }

	[JavaClass("java/lang/RuntimeException")]
	public class JRuntimeException : JException { public JRuntimeException(string message) : base(message) { } }

	[JavaClass("java/lang/IllegalArgumentException")]
	public class JIllegalArgumentException : JRuntimeException { public JIllegalArgumentException(string message) : base(message) { } }

	[JavaClass("java/lang/IllegalStateException")]
	public class JIllegalStateException : JRuntimeException { public JIllegalStateException(string message) : base(message) { } }

	[JavaClass("java/lang/NullPointerException")]
	public class JNullPointerException : JRuntimeException { public JNullPointerException(string message) : base(message) { } }

	[JavaClass("java/lang/IndexOutOfBoundsException")]
	public class JIndexOutOfBoundsException : JRuntimeException { public JIndexOutOfBoundsException(string message) : base(message) { } }

	[JavaClass("java/io/IOException")]
	public class JIOException : JException { public JIOException(string message) : base(message) { } }

	[JavaClass("java/util/concurrent/ExecutionException")]
	public class JExecutionException : JException { public JExecutionException(JThrowable cause) : base(cause.ToString(), cause) { } }

	[JavaClass("java/util/concurrent/TimeoutException")]
	public class JTimeoutException : JException { public JTimeoutException() : base(null) { } }

	[JavaClass("java/util/concurrent/CancellationException")]
	public class JCancellationException : JIllegalStateException { public JCancellationException() : base("Task was cancelled.") { } }

	[JavaClass("java/lang/Error")]
	public class JError : JThrowable { public JError(string message) : base(message) { } }

	[JavaClass("java/lang/NoSuchMethodError")]
	public class JNoSuchMethodError : JError { public JNoSuchMethodError(string message) : base(message) { } }

	[JavaClass("java/lang/NoClassDefFoundError")]
	public class JNoClassDefFoundError : JError { public JNoClassDefFoundError(string message) : base(message) { } }

	/// <summary>A managed exception on its way through Java; it becomes itself again when it reaches managed code.</summary>
	[JavaClass("android/runtime/JavaProxyThrowable")]
	public sealed class JavaProxyThrowable : JError
	{
		public JavaProxyThrowable(Exception managed) : base(managed.GetType().FullName + ": " + managed.Message) { Managed = managed; }
		public Exception Managed { get; }
	}

	[JavaClass("java/lang/Enum")]
	public abstract class JEnum : JObject
	{
		protected JEnum(string name, int ordinal) { Name = name; Ordinal = ordinal; }
		public string Name { get; }
		public int Ordinal { get; }
		public override string ToString() => Name;

		/// <summary>The constant of that name, as a Java enum's valueOf finds it.</summary>
		protected static T ValueOf<T>(T[] values, string name) where T : JEnum
		{
			if (name == null)
				throw new JavaException(new JNullPointerException("Name is null"));
			return values.FirstOrDefault(v => v.Name == name)
				?? throw new JavaException(new JIllegalArgumentException("No enum constant " + values[0].Class.Name.Replace('/', '.').Replace('$', '.') + "." + name));
		}
	}

	/// <summary>A Java-side runnable made from a delegate (as a lambda compiles to).</summary>
	[JavaClass("android/emulation/Task", "java/lang/Runnable")]
	public sealed class JTask : JObject
	{
		readonly Action action;
		public JTask(Action action) { this.action = action; }

		[JavaMember("run.()V")]
		public void Run() => action();
	}

	[JavaClass("java/lang/Thread", "java/lang/Runnable")]
	public sealed class JThread : JObject
	{
		readonly object target;
		readonly Thread thread;

		public JThread(object target, string name)
		{
			this.target = target;
			// Every thread is made a background thread here, so it never keeps the process alive,
			// unlike a Java thread, which takes its creator's daemon status.
			thread = new Thread(() =>
			{
				try
				{
					Run();
				}
				catch (JavaException e)
				{
					Console.Error.WriteLine($"Exception in thread \"{name}\" {e.Throwable}");
				}
			}) { Name = name, IsBackground = true };
		}

		[JavaMember("getName.()Ljava/lang/String;")]
		public string GetName() => thread.Name;

		/// <summary>
		/// A second start throws .NET's ThreadStateException here rather than Java's
		/// IllegalThreadStateException.
		/// </summary>
		[JavaMember("start.()V")]
		public void Start() => thread.Start();

		[JavaMember("join.()V")]
		public void Join() => thread.Join();

		[JavaMember("run.()V")]
		public void Run()
		{
			if (target != null)
				Jvm.Invoke(target, "run.()V");
		}
	}

	[JavaClass("java/util/ArrayList", "java/util/List", "java/util/Collection", "java/lang/Iterable")]
	public sealed class JArrayList : JObject
	{
		/// <summary>
		/// Every member locks this list, unlike Java's ArrayList, which is not synchronized.
		/// </summary>
		readonly List<object> items = new List<object>();

		[JavaMember("<init>.()V")]
		public JArrayList() { }

		public JArrayList(IEnumerable<object> items) { this.items.AddRange(items); }

		void Check(int index, int size)
		{
			if (index < 0 || index >= size)
				throw new JavaException(new JIndexOutOfBoundsException("Index: " + index + ", Size: " + size));
		}

		[JavaMember("size.()I")]
		public int Size() { lock (items) return items.Count; }

		[JavaMember("get.(I)Ljava/lang/Object;")]
		public object Get(int index) { lock (items) { Check(index, items.Count); return items[index]; } }

		[JavaMember("set.(ILjava/lang/Object;)Ljava/lang/Object;")]
		public object Set(int index, object value) { lock (items) { Check(index, items.Count); var old = items[index]; items[index] = value; return old; } }

		[JavaMember("add.(Ljava/lang/Object;)Z")]
		public bool Add(object value) { lock (items) items.Add(value); return true; }

		[JavaMember("add.(ILjava/lang/Object;)V")]
		public void Add(int index, object value) { lock (items) { Check(index, items.Count + 1); items.Insert(index, value); } }

		[JavaMember("remove.(I)Ljava/lang/Object;")]
		public object Remove(int index) { lock (items) { Check(index, items.Count); var old = items[index]; items.RemoveAt(index); return old; } }

		[JavaMember("remove.(Ljava/lang/Object;)Z")]
		public bool Remove(object value) { lock (items) return items.Remove(value); }

		[JavaMember("indexOf.(Ljava/lang/Object;)I")]
		public int IndexOf(object value) { lock (items) return items.IndexOf(value); }

		[JavaMember("contains.(Ljava/lang/Object;)Z")]
		public bool Contains(object value) => IndexOf(value) >= 0;

		[JavaMember("clear.()V")]
		public void Clear() { lock (items) items.Clear(); }

		public object[] ToArray() { lock (items) return items.ToArray(); }
	}

	/// <summary>An executor with one worker thread, made by its thread factory on the first task; tasks run in order.</summary>
	[JavaClass("java/util/concurrent/ThreadPoolExecutor", "java/util/concurrent/ExecutorService", "java/util/concurrent/Executor")]
	public sealed class JExecutor : JObject
	{
		readonly object threadFactory;
		readonly BlockingCollection<object> queue = new BlockingCollection<object>();
		object worker;

		public JExecutor(object threadFactory) { this.threadFactory = threadFactory; }

		[JavaMember("execute.(Ljava/lang/Runnable;)V")]
		public void Execute(object command)
		{
			if (command == null)
				throw new JavaException(new JNullPointerException(null));
			queue.Add(command);
			lock (queue)
			{
				if (worker != null)
					return;
				worker = Jvm.Invoke(threadFactory, "newThread.(Ljava/lang/Runnable;)Ljava/lang/Thread;", new JTask(Work));
			}
			Jvm.Invoke(worker, "start.()V");
		}

		void Work()
		{
			foreach (var task in queue.GetConsumingEnumerable())
			{
				try
				{
					Jvm.Invoke(task, "run.()V");
				}
				catch (JavaException e)
				{
					Console.Error.WriteLine($"Exception in thread \"{Thread.CurrentThread.Name}\" {e.Throwable}");
				}
			}
		}
	}

	/// <summary>A task whose result a Future hands over: get waits for it, and rethrows its failure wrapped.</summary>
	[JavaClass("java/util/concurrent/FutureTask", "java/util/concurrent/RunnableFuture", "java/lang/Runnable", "java/util/concurrent/Future")]
	public sealed class JFutureTask : JObject
	{
		readonly Func<object> callable;
		readonly ManualResetEventSlim done = new ManualResetEventSlim();
		object result;
		JThrowable error;
		bool cancelled;

		public JFutureTask(Func<object> callable) { this.callable = callable; }

		[JavaMember("run.()V")]
		public void Run()
		{
			lock (done)
				if (done.IsSet)
					return;
			object r = null;
			JThrowable e = null;
			try { r = callable(); }
			catch (JavaException x) { e = x.Throwable; }
			lock (done)
			{
				if (done.IsSet)
					return;
				result = r;
				error = e;
				done.Set();
			}
		}

		[JavaMember("isDone.()Z")]
		public bool IsDone() => done.IsSet;

		[JavaMember("isCancelled.()Z")]
		public bool IsCancelled() => cancelled;

		/// <summary>
		/// The argument is ignored and a running task is never interrupted, unlike Java's
		/// FutureTask, which interrupts its runner when mayInterruptIfRunning is true.
		/// </summary>
		[JavaMember("cancel.(Z)Z")]
		public bool Cancel(bool mayInterruptIfRunning)
		{
			lock (done)
			{
				if (done.IsSet)
					return false;
				cancelled = true;
				done.Set();
				return true;
			}
		}

		[JavaMember("get.()Ljava/lang/Object;")]
		public object Get()
		{
			done.Wait();
			return Result();
		}

		[JavaMember("get.(JLjava/util/concurrent/TimeUnit;)Ljava/lang/Object;")]
		public object Get(long timeout, JTimeUnit unit)
		{
			if (!done.Wait(TimeSpan.FromMilliseconds(unit.ToMillis(timeout))))
				throw new JavaException(new JTimeoutException());
			return Result();
		}

		object Result()
		{
			if (cancelled)
				throw new JavaException(new JCancellationException());
			if (error != null)
				throw new JavaException(new JExecutionException(error));
			return result;
		}
	}

	[JavaClass("java/util/concurrent/TimeUnit")]
	public sealed class JTimeUnit : JEnum
	{
		readonly long millis;
		JTimeUnit(string name, int ordinal, long millis) : base(name, ordinal) { this.millis = millis; }

		[JavaMember("MILLISECONDS.Ljava/util/concurrent/TimeUnit;")]
		public static readonly JTimeUnit Milliseconds = new JTimeUnit("MILLISECONDS", 2, 1);

		[JavaMember("SECONDS.Ljava/util/concurrent/TimeUnit;")]
		public static readonly JTimeUnit Seconds = new JTimeUnit("SECONDS", 3, 1000);

		/// <summary>
		/// The product wraps on overflow here, unlike Java's TimeUnit.toMillis, which saturates at
		/// Long.MAX_VALUE or Long.MIN_VALUE.
		/// </summary>
		[JavaMember("toMillis.(J)J")]
		public long ToMillis(long duration) => duration * millis;
	}
}
