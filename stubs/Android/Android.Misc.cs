// Stand-in of the smaller Mono.Android namespaces the game names: Android.OS, Android.Views,
// Android.Media, Android.Net, Android.Util, Android.Provider, and the ones it only imports.
using System;
using System.Collections.Generic;
using Android.Emulation;

namespace Android.OS
{
	public class Bundle : Java.Lang.Object
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public void PutString(string key, string value) => values[key] = value;
		public string GetString(string key) => values.TryGetValue(key, out var v) ? v as string : null;
		public bool ContainsKey(string key) => values.ContainsKey(key);
	}

	public static class SystemClock
	{
		public static long ElapsedRealtime() => Device.ElapsedRealtime;
	}
}

namespace Android.Views
{
	[Flags]
	public enum WindowManagerFlags { KeepScreenOn = 0x80, Fullscreen = 0x400 }

	public class Window : Java.Lang.Object
	{
		public WindowManagerFlags Flags { get; private set; }
		public void AddFlags(WindowManagerFlags flags) => Flags |= flags;
	}

	public class View : Java.Lang.Object
	{
		/// <summary>The layout the view was added to; a view is in one layout at most.</summary>
		internal View Parent;
	}
}

namespace Android.Media
{
	/// <summary>A player that goes through Android's states (idle, initialized, prepared, started, stopped) without a sound device; the host prints what it plays.</summary>
	public class MediaPlayer : Java.Lang.Object
	{
		public enum PlayerState { Idle, Initialized, Prepared, Started, Stopped, Released }

		public PlayerState State { get; private set; } = PlayerState.Idle;
		public string DataSource { get; private set; }
		public bool Looping { get; set; }
		public float Volume { get; private set; } = 1f;
		public bool IsPlaying => State == PlayerState.Started;

		/// <summary>The players that exist now, so a run or a test can see what plays.</summary>
		public static readonly List<MediaPlayer> Live = new List<MediaPlayer>();

		public MediaPlayer() { lock (Live) Live.Add(this); }

		void Require(bool ok, string call)
		{
			if (!ok)
				throw new Java.Lang.IllegalStateException(call + " called in state " + State);
		}

		public void Reset() { Require(State != PlayerState.Released, "reset"); State = PlayerState.Idle; DataSource = null; }

		public void SetDataSource(Java.IO.FileDescriptor fd, long offset, long length)
		{
			Require(State == PlayerState.Idle, "setDataSource");
			DataSource = fd.Path;
			State = PlayerState.Initialized;
		}

		public void Prepare() { Require(State == PlayerState.Initialized || State == PlayerState.Stopped, "prepare"); State = PlayerState.Prepared; }
		public void SetVolume(float left, float right) => Volume = left;

		public void Start()
		{
			Require(State == PlayerState.Prepared || State == PlayerState.Started, "start");
			State = PlayerState.Started;
			Console.WriteLine($"[host] media player plays {System.IO.Path.GetFileName(DataSource)} (looping {Looping})");
		}

		public void Stop() { Require(State == PlayerState.Prepared || State == PlayerState.Started, "stop"); State = PlayerState.Stopped; }

		public void Release() { State = PlayerState.Released; lock (Live) Live.Remove(this); }
	}

	public enum RingtoneType { Ringtone = 1, Notification = 2, Alarm = 4 }

	public static class RingtoneManager
	{
		public static Android.Net.Uri GetDefaultUri(RingtoneType type) => Android.Net.Uri.Parse("content://settings/system/" + type.ToString().ToLowerInvariant());
	}
}

namespace Android.Net
{
	public class Uri : Java.Lang.Object
	{
		readonly string value;
		Uri(string value) { this.value = value; }
		public static Uri Parse(string uriString) => new Uri(uriString);
		public override string ToString() => value;
	}
}

namespace Android.Util
{
	/// <summary>Log lines go to standard output, as logcat would show them.</summary>
	public static class Log
	{
		static int Write(char level, string tag, string msg)
		{
			Console.WriteLine($"{level}/{tag}: {msg}");
			return 0;
		}

		public static int Verbose(string tag, string msg) => Write('V', tag, msg);
		public static int Debug(string tag, string msg) => Write('D', tag, msg);
		public static int Info(string tag, string msg) => Write('I', tag, msg);
		public static int Warn(string tag, string msg) => Write('W', tag, msg);
		public static int Error(string tag, string msg) => Write('E', tag, msg);
	}
}

namespace Android.Provider
{
	public static class Settings
	{
	}
}

// Namespaces the files import without calling into: one type each, so that the import resolves.
namespace Android.Animation { public class Animator : Java.Lang.Object { } }
namespace Android.Graphics.Drawables { public class Drawable : Java.Lang.Object { } }
namespace Android.Text { public enum InputTypes { ClassText = 1 } }
namespace Android.Views.Animations { public class Animation : Java.Lang.Object { } }
namespace Android.Support.V4.App { public class Fragment : Java.Lang.Object { } }
namespace Android.Support.V4.Widget { public class DrawerLayout : Android.Views.View { } }
namespace Java.Util { public class Locale : Java.Lang.Object { } }
