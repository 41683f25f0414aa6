// Stand-in of Mono.Android's Android.Content namespaces: contexts, intents, shared preferences kept as
// files in the app's data folder, broadcast receivers, assets and string resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Emulation;

namespace Android.Content
{
	public enum FileCreationMode { Private = 0, Append = 32768 }

	[Flags]
	public enum ActivityFlags { ClearTop = 0x4000000, NewTask = 0x10000000, SingleTop = 0x20000000 }

	public abstract class Context : Java.Lang.Object
	{
		public virtual Context ApplicationContext => Android.App.Application.Context;
		public virtual Res.Resources Resources { get; } = new Res.Resources();
		public virtual Res.AssetManager Assets { get; } = new Res.AssetManager();
		/// <summary>
		/// A fixed value in this stub. Android reports the installed package's name.
		/// </summary>
		public virtual string PackageName => "com.lorvivio.mahjong";
		public virtual Java.IO.File FilesDir
		{
			get
			{
				var dir = Path.Combine(Device.DataDir, "files");
				Directory.CreateDirectory(dir);
				return new Java.IO.File(dir);
			}
		}

		/// <summary>
		/// The mode is ignored. The same name always gives the same cached instance, whatever mode
		/// is asked.
		/// </summary>
		public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => SharedPreferences.Get(name);

		public virtual void StartActivity(Intent intent) => Device.StartActivity(intent);
		public virtual void SendBroadcast(Intent intent) => Device.SendBroadcast(this, intent);
		/// <summary>
		/// Always null in this stub, where Android returns the named system service.
		/// </summary>
		public virtual object GetSystemService(string name) => null;
	}

	public class ContextWrapper : Context
	{
	}

	public class Intent : Java.Lang.Object
	{
		public const string ActionMain = "android.intent.action.MAIN";
		public const string ActionView = "android.intent.action.VIEW";
		public const string CategoryHome = "android.intent.category.HOME";

		readonly Dictionary<string, string> extras = new Dictionary<string, string>();

		public Intent() { }
		public Intent(string action) { Action = action; }
		public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }
		public Intent(Context context, Type type) { ComponentType = type; }

		public string Action { get; set; }
		public Android.Net.Uri Data { get; set; }
		public Type ComponentType { get; private set; }
		public ActivityFlags Flags { get; set; }
		public List<string> Categories { get; } = new List<string>();
		public IReadOnlyDictionary<string, string> Extras => extras;

		public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
		public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
		public Intent AddCategory(string category) { Categories.Add(category); return this; }
		public Intent PutExtra(string name, string value) { extras[name] = value; return this; }
		public string GetStringExtra(string name) => extras.TryGetValue(name, out var v) ? v : null;

		public override string ToString()
		{
			var parts = new List<string>();
			if (Action != null) parts.Add("act=" + Action);
			if (Categories.Count > 0) parts.Add("cat=" + string.Join(",", Categories));
			if (Data != null) parts.Add("dat=" + Data);
			if (ComponentType != null) parts.Add("cmp=" + ComponentType.FullName);
			if (extras.Count > 0) parts.Add("extras={" + string.Join(", ", extras.Select(e => e.Key + "=" + e.Value)) + "}");
			return "Intent { " + string.Join(" ", parts) + " }";
		}
	}

	public abstract class BroadcastReceiver : Java.Lang.Object
	{
		public abstract void OnReceive(Context context, Intent intent);
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class BroadcastReceiverAttribute : Attribute
	{
		public bool Enabled { get; set; } = true;
		public bool Exported { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class IntentFilterAttribute : Attribute
	{
		public IntentFilterAttribute(string[] actions) { Actions = actions; }
		public string[] Actions { get; }
		public string[] Categories { get; set; }
	}

	public interface ISharedPreferences
	{
		string GetString(string key, string defValue);
		bool GetBoolean(string key, bool defValue);
		int GetInt(string key, int defValue);
		long GetLong(string key, long defValue);
		bool Contains(string key);
		ISharedPreferencesEditor Edit();
	}

	public interface ISharedPreferencesEditor
	{
		ISharedPreferencesEditor PutString(string key, string value);
		ISharedPreferencesEditor PutBoolean(string key, bool value);
		ISharedPreferencesEditor PutInt(string key, int value);
		ISharedPreferencesEditor PutLong(string key, long value);
		ISharedPreferencesEditor Remove(string key);
		bool Commit();
		void Apply();
	}

	/// <summary>Preferences kept as shared_prefs/NAME.xml in the app's data folder, as Android keeps them.</summary>
	class SharedPreferences : ISharedPreferences
	{
		static readonly Dictionary<string, SharedPreferences> open = new Dictionary<string, SharedPreferences>();

		public static SharedPreferences Get(string name)
		{
			var path = Path.Combine(Device.DataDir, "shared_prefs", name + ".xml");
			lock (open)
			{
				if (!open.TryGetValue(path, out var prefs))
					open[path] = prefs = new SharedPreferences(path);
				return prefs;
			}
		}

		readonly string path;
		readonly Dictionary<string, object> values = new Dictionary<string, object>();

		SharedPreferences(string path)
		{
			this.path = path;
			if (!File.Exists(path))
				return;
			foreach (var e in XDocument.Load(path).Root.Elements())
			{
				string key = (string)e.Attribute("name");
				switch (e.Name.LocalName)
				{
					case "string": values[key] = e.Value; break;
					case "boolean": values[key] = (bool)e.Attribute("value"); break;
					case "int": values[key] = (int)e.Attribute("value"); break;
					case "long": values[key] = (long)e.Attribute("value"); break;
				}
			}
		}

		T Get<T>(string key, T defValue)
		{
			lock (values)
				return values.TryGetValue(key, out var v) && v is T t ? t : defValue;
		}

		public string GetString(string key, string defValue) => Get(key, defValue);
		public bool GetBoolean(string key, bool defValue) => Get(key, defValue);
		public int GetInt(string key, int defValue) => Get(key, defValue);
		public long GetLong(string key, long defValue) => Get(key, defValue);
		public bool Contains(string key) { lock (values) return values.ContainsKey(key); }
		public ISharedPreferencesEditor Edit() => new Editor(this);

		void Write(Dictionary<string, object> changes, HashSet<string> removed)
		{
			lock (values)
			{
				// Removals run before puts. A key that is both put and removed in one edit
				// therefore keeps the put value, whatever the call order. In Android, the later of
				// the two calls wins.
				foreach (var k in removed) values.Remove(k);
				foreach (var c in changes)
				{
					if (c.Value == null) values.Remove(c.Key);
					else values[c.Key] = c.Value;
				}
				var root = new XElement("map", values.Select(v => v.Value is string s
					? new XElement("string", new XAttribute("name", v.Key), s)
					: new XElement(v.Value is bool ? "boolean" : v.Value is int ? "int" : "long",
						new XAttribute("name", v.Key), new XAttribute("value", v.Value.ToString().ToLowerInvariant()))));
				Directory.CreateDirectory(Path.GetDirectoryName(path));
				new XDocument(root).Save(path);
			}
		}

		class Editor : ISharedPreferencesEditor
		{
			readonly SharedPreferences prefs;
			readonly Dictionary<string, object> changes = new Dictionary<string, object>();
			readonly HashSet<string> removed = new HashSet<string>();

			public Editor(SharedPreferences prefs) { this.prefs = prefs; }

			public ISharedPreferencesEditor PutString(string key, string value) { changes[key] = value; return this; }
			public ISharedPreferencesEditor PutBoolean(string key, bool value) { changes[key] = value; return this; }
			public ISharedPreferencesEditor PutInt(string key, int value) { changes[key] = value; return this; }
			public ISharedPreferencesEditor PutLong(string key, long value) { changes[key] = value; return this; }
			public ISharedPreferencesEditor Remove(string key) { removed.Add(key); return this; }
			public bool Commit() { prefs.Write(changes, removed); return true; }
			/// <summary>
			/// Apply writes the file synchronously here and Commit always returns true. Android's
			/// Apply writes to disk in the background, and a failed write throws here rather than
			/// returning false.
			/// </summary>
			public void Apply() => Commit();
		}
	}
}

namespace Android.Content.PM
{
	public enum LaunchMode { Multiple = 0, SingleTop = 1, SingleTask = 2, SingleInstance = 3 }
	public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1, Sensor = 4, SensorLandscape = 6, SensorPortrait = 7 }

	[Flags]
	public enum ConfigChanges
	{
		Locale = 4, Keyboard = 16, KeyboardHidden = 32, Orientation = 128, ScreenLayout = 256, ScreenSize = 1024, SmallestScreenSize = 2048
	}
}

namespace Android.Content.Res
{
	/// <summary>The app's resources: values/strings.xml under the installed Resources folder, looked up through the app's Resource class.</summary>
	public class Resources : Java.Lang.Object
	{
		static Dictionary<string, string> strings;
		static Dictionary<int, string> names;

		static void Load()
		{
			if (strings != null)
				return;
			var s = new Dictionary<string, string>();
			var file = Path.Combine(Device.AppDir, "Resources", "values", "strings.xml");
			if (File.Exists(file))
				foreach (var e in XDocument.Load(file).Root.Elements("string"))
					s[(string)e.Attribute("name")] = e.Value;
			var n = new Dictionary<int, string>();
			foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try { types = asm.GetTypes(); } catch (ReflectionTypeLoadException ex) { types = ex.Types.Where(t => t != null).ToArray(); }
				foreach (var t in types.Where(t => t.Name == "String" && t.DeclaringType?.Name == "Resource"))
					foreach (var f in t.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
						n[(int)f.GetValue(null)] = f.Name;
			}
			names = n;
			strings = s;
		}

		public string GetString(int id)
		{
			Load();
			if (names.TryGetValue(id, out var name) && strings.TryGetValue(name, out var value))
				return value;
			throw new NotFoundException("String resource ID #0x" + id.ToString("x"));
		}

		public class NotFoundException : Java.Lang.Exception
		{
			public NotFoundException(string message) : base(message) { }
		}
	}

	public class AssetFileDescriptor : Java.Lang.Object
	{
		public AssetFileDescriptor(Java.IO.FileDescriptor fd, long start, long length)
		{
			FileDescriptor = fd; StartOffset = start; Length = length;
		}
		public Java.IO.FileDescriptor FileDescriptor { get; }
		public long StartOffset { get; }
		public long Length { get; }
		/// <summary>
		/// The body is empty in this stub, so nothing is released.
		/// </summary>
		public void Close() { }
	}

	/// <summary>The app's assets: the files of the installed Assets folder.</summary>
	public class AssetManager : Java.Lang.Object
	{
		public static string PathOf(string fileName) => Path.Combine(Device.AppDir, "Assets", fileName);

		public Stream Open(string fileName)
		{
			var path = PathOf(fileName);
			if (!File.Exists(path))
				throw new Java.IO.FileNotFoundException(fileName);
			return File.OpenRead(path);
		}

		public AssetFileDescriptor OpenFd(string fileName)
		{
			var path = PathOf(fileName);
			if (!File.Exists(path))
				throw new Java.IO.FileNotFoundException(fileName);
			return new AssetFileDescriptor(new Java.IO.FileDescriptor(path), 0, new FileInfo(path).Length);
		}
	}
}
