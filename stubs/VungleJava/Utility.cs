// Stand-in of the Java side of com.vungle.warren.utility: unzipping ad bundles, the view assets' bitmaps
// and web views, and the SDK's executors and their named threads (written from the binding's names,
// signatures and comments).
using System;
using System.IO;
using System.IO.Compression;
using System.Threading;
using Android.Content;
using Android.Emulation;
using Android.Graphics;
using Android.Webkit;

namespace VungleJava
{
	[JavaClass("com/vungle/warren/utility/UnzipUtility")]
	internal class UnzipUtility : JObject
	{
		[JavaMember("<init>.()V")]
		public UnzipUtility() { }

		[JavaMember("unzip.(Ljava/lang/String;Ljava/lang/String;)Ljava/util/List;")]
		static JArrayList Unzip(string zip, string directory) => Unzip(zip, directory, null);

		/// <summary>
		/// Extracts the archive's files that the filter matches (by entry name) into the directory, and lists
		/// them; an entry that would land outside the directory stops it with a ZipSecurityException.
		/// </summary>
		[JavaMember("unzip.(Ljava/lang/String;Ljava/lang/String;Lcom/vungle/warren/utility/UnzipUtility$Filter;)Ljava/util/List;")]
		static JArrayList Unzip(string zip, string directory, object filter)
		{
			var files = new JArrayList();
			var root = Path.GetFullPath(directory) + Path.DirectorySeparatorChar;
			ZipArchive archive;
			try { archive = ZipFile.OpenRead(zip); }
			catch (Exception e) when (e is IOException || e is InvalidDataException) { throw new JavaException(new JIOException(e.Message)); }
			using (archive)
				foreach (var entry in archive.Entries)
				{
					var target = Path.GetFullPath(Path.Combine(root, entry.FullName));
					if (!target.StartsWith(root))
						throw new JavaException(new ZipSecurityException("Entry is outside of the target directory: " + entry.FullName));
					if (filter != null && !(bool)Jvm.Invoke(filter, "matches.(Ljava/lang/String;)Z", entry.FullName))
						continue;
					Directory.CreateDirectory(Path.GetDirectoryName(target));
					if (entry.FullName.EndsWith("/"))
						continue;
					entry.ExtractToFile(target, true);
					files.Add(new Java.IO.File(target));
				}
			return files;
		}

		[JavaClass("com/vungle/warren/utility/UnzipUtility$ZipSecurityException")]
		internal sealed class ZipSecurityException : JIOException
		{
			public ZipSecurityException(string message) : base(message) { }
		}
	}

	[JavaClass("com/vungle/warren/utility/ViewUtility")]
	internal class ViewUtility : JObject
	{
		[JavaMember("<init>.()V")]
		public ViewUtility() { }

		/// <summary>The asset's button image, at its size.</summary>
		[JavaMember("getBitmap.(Lcom/vungle/warren/utility/ViewUtility$Asset;Landroid/content/Context;)Landroid/graphics/Bitmap;")]
		static Bitmap GetBitmap(Asset asset, Context context) => Bitmap.CreateBitmap(asset.size, asset.size, Bitmap.Config.Argb8888);

		[JavaMember("getWebView.(Landroid/content/Context;)Landroid/webkit/WebView;")]
		static WebView GetWebView(Context context) => new WebView(context);

		[JavaClass("com/vungle/warren/utility/ViewUtility$Asset")]
		internal sealed class Asset : JEnum
		{
			internal readonly int size;
			Asset(string name, int ordinal, int size) : base(name, ordinal) { this.size = size; }

			[JavaMember("close.Lcom/vungle/warren/utility/ViewUtility$Asset;")]
			static readonly Asset Close = new Asset("close", 0, 32);

			[JavaMember("cta.Lcom/vungle/warren/utility/ViewUtility$Asset;")]
			static readonly Asset Cta = new Asset("cta", 1, 48);

			[JavaMember("mute.Lcom/vungle/warren/utility/ViewUtility$Asset;")]
			static readonly Asset Mute = new Asset("mute", 2, 32);

			[JavaMember("privacy.Lcom/vungle/warren/utility/ViewUtility$Asset;")]
			static readonly Asset Privacy = new Asset("privacy", 3, 24);

			[JavaMember("unMute.Lcom/vungle/warren/utility/ViewUtility$Asset;")]
			static readonly Asset UnMute = new Asset("unMute", 4, 32);

			static readonly Asset[] all = { Close, Cta, Mute, Privacy, UnMute };

			[JavaMember("values.()[Lcom/vungle/warren/utility/ViewUtility$Asset;")]
			static Asset[] Values() => (Asset[])all.Clone();

			[JavaMember("valueOf.(Ljava/lang/String;)Lcom/vungle/warren/utility/ViewUtility$Asset;")]
			static Asset ValueOf(string name) => ValueOf(all, name);
		}
	}

	[JavaClass("com/vungle/warren/utility/SDKExecutors")]
	internal class SDKExecutors : JObject
	{
		internal readonly JObject io = new JExecutor(new NamedThreadFactory("vng_io"));
		internal readonly JObject job = new JExecutor(new NamedThreadFactory("vng_jr"));
		internal readonly JObject vungle = new JExecutor(new NamedThreadFactory("vng_ve"));
		internal readonly JObject ui = new MainThreadExecutor();

		[JavaMember("<init>.()V")]
		public SDKExecutors() { }

		[JavaMember("getIOExecutor.()Ljava/util/concurrent/ExecutorService;")]
		JObject GetIOExecutor() => io;

		[JavaMember("getJobExecutor.()Ljava/util/concurrent/ExecutorService;")]
		JObject GetJobExecutor() => job;

		[JavaMember("getUIExecutor.()Ljava/util/concurrent/ExecutorService;")]
		JObject GetUIExecutor() => ui;

		[JavaMember("getVungleExecutor.()Ljava/util/concurrent/ExecutorService;")]
		JObject GetVungleExecutor() => vungle;

		/// <summary>Makes threads named by its prefix and a count: vng_io-1, vng_io-2...</summary>
		[JavaClass("com/vungle/warren/utility/SDKExecutors$NamedThreadFactory", "java/util/concurrent/ThreadFactory")]
		internal class NamedThreadFactory : JObject
		{
			readonly string prefix;
			int count;

			[JavaMember("<init>.(Ljava/lang/String;)V")]
			public NamedThreadFactory(string prefix) { this.prefix = prefix; }

			[JavaMember("newThread.(Ljava/lang/Runnable;)Ljava/lang/Thread;")]
			JThread NewThread(object runnable) => new JThread(runnable, prefix + "-" + Interlocked.Increment(ref count));
		}

		/// <summary>Runs its tasks on the app's main (UI) thread, as the device's message loop takes them.</summary>
		[JavaClass("com/vungle/warren/utility/SDKExecutors$MainThreadExecutor", "java/util/concurrent/ExecutorService", "java/util/concurrent/Executor")]
		internal sealed class MainThreadExecutor : JObject
		{
			/// <summary>
			/// Only execute is implemented here. The java.util.concurrent.ExecutorService interface
			/// that this class names also declares submit, invokeAll, invokeAny, shutdown,
			/// shutdownNow, isShutdown, isTerminated and awaitTermination, and this stub has none
			/// of them.
			/// </summary>
			[JavaMember("execute.(Ljava/lang/Runnable;)V")]
			void Execute(object command) => Device.Post(() => Jvm.Invoke(command, "run.()V"));
		}
	}
}
