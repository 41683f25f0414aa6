/*
 * Exercises the generated C# binding of the ad SDK as the game's code calls it. The tests cover
 * unzipping, placement models and their database adapter, the repository over a SQLite file, the
 * SDK's executors and thread factory, view assets, a full client init-load-show cycle, and calls
 * that cross between managed and Java code both ways. Files and databases go to uniquely named
 * temp paths. Tests that use the repository or the client begin with App.FreshDevice.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using Android.Content;
using Android.Database.Sqlite;
using Android.Runtime;
using Com.Vungle.Warren.Model;
using Com.Vungle.Warren.Persistence;
using Com.Vungle.Warren.Utility;
using Java.Util.Concurrent;
using Salad.Advertising;
using Salad.Advertising.Vungle;
using Xunit;

namespace Mahjong.Tests
{
	/// <summary>The ad SDK's binding (002) as a caller uses it, over the JNI stand-in and the SDK's Java side.</summary>
	public class BindingTests
	{
		static Context Context => Android.App.Application.Context;

		/// <summary>
		/// A new GUID per call ("N" format is 32 hex digits with no dashes) keeps temp files and
		/// folders from colliding between tests and runs.
		/// </summary>
		static string TempPath(string extension = "") => Path.Combine(Path.GetTempPath(), "binding-" + Guid.NewGuid().ToString("N") + extension);

		/// <summary>A zip whose entries hold their own names.</summary>
		static string Zip(params string[] entries)
		{
			// Each entry's content is its own name, so a test can tell extracted files apart by
			// reading them back.
			var path = TempPath(".zip");
			using (var zip = ZipFile.Open(path, ZipArchiveMode.Create))
				foreach (var name in entries)
					using (var writer = new StreamWriter(zip.CreateEntry(name).Open()))
						writer.Write(name);
			return path;
		}

		/// <summary>
		/// Records every name it is asked about, in call order, so a test can tell which entries
		/// the filter saw apart from which it kept.
		/// </summary>
		class Filter : Java.Lang.Object, UnzipUtility.IFilter
		{
			readonly Func<string, bool> matches;
			public readonly List<string> Asked = new List<string>();
			public Filter(Func<string, bool> matches) { this.matches = matches; }
			public bool Matches(string p0)
			{
				Asked.Add(p0);
				return matches(p0);
			}
		}

		[Fact]
		public void UnzipListsTheExtractedFilesKeepsWhatTheFilterMatchesAndRefusesEntriesOutsideTheFolder()
		{
			var zip = Zip("a.txt", "images/b.png");
			var dest = TempPath();

			var all = UnzipUtility.Unzip(zip, dest);
			// The files are listed in archive order, and the nested images folder is created for
			// b.png.
			Assert.Equal(new[] { Path.Combine(dest, "a.txt"), Path.Combine(dest, "images", "b.png") }, all.Select(f => f.AbsolutePath));
			Assert.Equal("images/b.png", File.ReadAllText(all[1].AbsolutePath));

			var filter = new Filter(name => name.EndsWith(".png"));
			var matched = UnzipUtility.Unzip(zip, dest + "-filtered", filter);
			// The filter is asked about both entries, in archive order, even though it keeps only
			// one.
			Assert.Equal(new[] { "a.txt", "images/b.png" }, filter.Asked);
			Assert.Equal(Path.Combine(dest + "-filtered", "images", "b.png"), Assert.Single(matched).AbsolutePath);
			Assert.False(File.Exists(Path.Combine(dest + "-filtered", "a.txt")));

			// "../outside.txt" resolves to dest's parent, outside the target folder. The unzip
			// refuses it before extracting, and the next line checks that nothing was written
			// there.
			Assert.Throws<UnzipUtility.ZipSecurityException>(() => UnzipUtility.Unzip(Zip("../outside.txt"), dest));
			Assert.False(File.Exists(Path.Combine(Path.GetDirectoryName(dest), "outside.txt")));
		}

		[Fact]
		public void PlacementValuesComeBackThroughTheBindingAndTheAdapterRowsAndSnoozeSetsTheWakeupTime()
		{
			var placement = new Placement("rewarded");
			placement.WakeupTime = 1234;
			placement.SetValid(true);
			// A new placement starts neither incentivized nor auto-cached. The tuple compares all
			// four values in one assert.
			Assert.Equal(("rewarded", 1234L, false, false), (placement.Id, placement.WakeupTime, placement.IsIncentivized, placement.IsAutoCached));

			var adapter = new PlacementDBAdapter();
			Assert.Equal(PlacementDBAdapter.PlacementColumns.TableName, adapter.TableName());
			var row = adapter.ToContentValues(placement);
			Assert.Equal("rewarded", row.GetAsString(PlacementDBAdapter.PlacementColumns.ColumnIdentifier));
			Assert.Equal(1234L, row.GetAsLong(PlacementDBAdapter.PlacementColumns.ColumnWakeupTime));
			Assert.True(row.GetAsBoolean(PlacementDBAdapter.PlacementColumns.ColumnIsValid));

			// Incentivized is stored as the string "1" and auto-cached as a bool. The copy reads
			// both back as true, so FromContentValues accepts either form.
			row.Put(PlacementDBAdapter.PlacementColumns.ColumnIncentivized, "1");
			row.Put(PlacementDBAdapter.PlacementColumns.ColumnAutocached, true);
			var copy = adapter.FromContentValues(row);
			Assert.Equal(("rewarded", 1234L, true, true), (copy.Id, copy.WakeupTime, copy.IsIncentivized, copy.IsAutoCached));

			// The clock is read before and after Snooze to bracket the wakeup time. If before is
			// 1000, the wakeup must lie between 61000 and the later reading plus 60000.
			long before = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
			copy.Snooze(60000);
			Assert.InRange(copy.WakeupTime, before + 60000, DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + 60000);
		}

		/// <summary>
		/// Lists user tables sorted by name, leaving out SQLite's own sqlite-prefixed tables, so
		/// results compare as ordered arrays.
		/// </summary>
		static string[] Tables(SQLiteDatabase db)
		{
			var names = new List<string>();
			using (var cursor = db.RawQuery("SELECT name FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite%' ORDER BY name", null))
				while (cursor.MoveToNext())
					names.Add(cursor.GetString(0));
			return names.ToArray();
		}

		[Fact]
		public void TheDatabaseCreatorMakesUpgradesAndDropsTheAdaptersTables()
		{
			var db = SQLiteDatabase.OpenOrCreateDatabase(TempPath(".db"), null);
			var creator = new Repository.VungleDatabaseCreator(Context);

			creator.Create(db);
			var tables = new[] { AdAssetDBAdapter.AdAssetColumns.TableName, AdvertisementDBAdapter.AdvertisementColumns.TableName, PlacementDBAdapter.PlacementColumns.TableName };
			Assert.Equal(tables, Tables(db));

			var row = new ContentValues();
			row.Put(PlacementDBAdapter.PlacementColumns.ColumnIdentifier, "old");
			db.Replace(PlacementDBAdapter.PlacementColumns.TableName, null, row);
			// A row saved before the upgrade is gone afterwards, while the same tables exist. So
			// OnUpgrade from 1 to 2 recreates the tables rather than keeping their data.
			creator.OnUpgrade(db, 1, 2);
			Assert.Equal(tables, Tables(db));
			Assert.Equal(0, db.RawQuery("SELECT * FROM placement", null).Count);

			creator.Destroy(db);
			Assert.Empty(Tables(db));
		}

		/// <summary>
		/// An IDesigner whose asset directories sit under its own temp Root. Clearing and deleting
		/// do nothing here.
		/// </summary>
		class Designer : Java.Lang.Object, IDesigner
		{
			public readonly string Root = TempPath();
			public Java.IO.File CacheDirectory => new Java.IO.File(Root);
			public void ClearCache() { }
			public void DeleteAssets(string p0) { }
			public Java.IO.File GetAssetDirectory(string p0) => new Java.IO.File(Path.Combine(Root, p0));
		}

		class SaveCallback : Java.Lang.Object, Repository.ISaveCallback
		{
			public int Saved;
			public void OnSaved() => Saved++;
		}

		/// <summary>
		/// Loaded is kept apart from Model because a load can legitimately hand back null, as it
		/// does after the delete below.
		/// </summary>
		class LoadCallback : Java.Lang.Object, Repository.ILoadCallback
		{
			public bool Loaded;
			public Java.Lang.Object Model;
			public void OnLoaded(Java.Lang.Object p0) { Model = p0; Loaded = true; }
		}

		[Fact]
		public void TheRepositorySavesLoadsListsAndDeletesPlacements()
		{
			App.FreshDevice();
			var executors = new SDKExecutors();
			var designer = new Designer();
			// The repository gets the SDK's IO and UI executors. Init is called before any save or
			// load.
			var repository = new Repository(Context, designer, executors.IOExecutor, executors.UIExecutor);
			repository.Init();
			var placementClass = Java.Lang.Class.FromType(typeof(Placement));

			var first = new Placement("first");
			first.WakeupTime = 7;
			var saved = new SaveCallback();
			repository.Save(first, saved);
			repository.Save(new Placement("second"));
			// Only the first save takes a callback, so it is the only save the test can wait on.
			App.RunUntil(() => saved.Saved == 1);

			// Load returns a future, and Get blocks until the work has run.
			var loaded = (Placement)repository.Load("first", placementClass).Get();
			Assert.Equal(("first", 7L), (loaded.Id, loaded.WakeupTime));
			// An unknown id loads as null rather than throwing.
			Assert.Null(repository.Load("none", placementClass).Get());
			// The timed Get fails the test with a timeout instead of hanging forever.
			var all = (JavaList)repository.LoadAll(placementClass).Get(5, TimeUnit.Seconds);
			// The ids are sorted because the order in which LoadAll returns rows is not being
			// tested.
			Assert.Equal(new[] { "first", "second" }, all.Cast<Placement>().Select(p => p.Id).OrderBy(id => id));
			// An ad's asset directory comes from the designer: Root joined with the ad's id.
			Assert.Equal(Path.Combine(designer.Root, "ad"), ((Java.IO.File)repository.GetAdvertisementAssetDirectory("ad").Get()).AbsolutePath);

			repository.Delete(first);
			var callback = new LoadCallback();
			repository.Load("first", placementClass, callback);
			// The callback form runs later, so the test waits on Loaded before checking that the
			// deleted placement loads as null.
			App.RunUntil(() => callback.Loaded);
			Assert.Null(callback.Model);
		}

		[Fact]
		public void TheSdkExecutorsAndTheNamedThreadFactoryRunWorkOnTheirNamedThreads()
		{
			string ranOn = null;
			var done = new ManualResetEventSlim();
			// A fresh SDKExecutors has a fresh thread factory whose count starts at 0, so its
			// first thread is numbered 1.
			new SDKExecutors().IOExecutor.Execute(new Java.Lang.Runnable(() => { ranOn = Thread.CurrentThread.Name; done.Set(); }));
			Assert.True(done.Wait(5000));
			Assert.Equal("vng_io-1", ranOn);

			// NewThread only creates the thread. Start and Join run the runnable, which records
			// its name, showing that the Java thread's name is also the managed thread's name.
			var thread = new SDKExecutors.NamedThreadFactory("worker").NewThread(new Java.Lang.Runnable(() => ranOn = Thread.CurrentThread.Name));
			thread.Start();
			thread.Join();
			Assert.Equal("worker-1", thread.Name);
			Assert.Equal("worker-1", ranOn);
		}

		[Fact]
		public void ViewUtilityAssetsComeFromValuesAndValueOfAndEachHasABitmap()
		{
			var assets = ViewUtility.Asset.Values();
			// Values returns the constants in ordinal order, and each one's ToString is its name.
			Assert.Equal(new[] { "close", "cta", "mute", "privacy", "unMute" }, assets.Select(a => a.ToString()));
			Assert.Same(ViewUtility.Asset.Cta, ViewUtility.Asset.ValueOf("cta"));
			// ValueOf and Values return the same instances as the static fields, which Assert.Same
			// checks.
			Assert.Same(assets[1], ViewUtility.Asset.Cta);

			var bitmap = ViewUtility.GetBitmap(ViewUtility.Asset.Close, Context);
			Assert.True(bitmap.Width > 0);
			// The bitmap must be square and non-empty.
			Assert.Equal(bitmap.Width, bitmap.Height);
		}

		[Fact]
		public void VungleClientInitializesLoadsAndShowsAnAdThroughTheBinding()
		{
			App.FreshDevice();
			var console = Console.Out;
			var log = new StringWriter();
			// SDK callbacks log from other threads while the test polls the log, so the writer is
			// synchronized. The finally block restores the console for later tests.
			Console.SetOut(TextWriter.Synchronized(log));
			try
			{
				var client = new VungleClient(Context, "app-id");
				// Initialization finishes asynchronously, and its success is only visible in the
				// log.
				App.RunUntil(() => log.ToString().Contains("VungleInitCallback OnSuccess"));
				Assert.True(Com.Vungle.Warren.Vungle.IsInitialized);

				var provider = client.CreateVideoAdProvider("REWARDED");
				var load = new SaladTask();
				provider.LoadAd(load);
				App.RunUntil(() => load.IsFinished);
				Assert.True(load.Success);
				// After a successful load, the SDK itself reports that the placement can play.
				Assert.True(Com.Vungle.Warren.Vungle.CanPlayAd("REWARDED"));

				var show = new ShowAdTask();
				provider.ShowAd(show);
				App.RunUntil(() => show.IsFinished);
				Assert.True(show.Success);
				// The log line shows that the play callback started for this placement.
				Assert.Contains("VunglePlayAdCallback OnAdStart REWARDED", log.ToString());

				var again = new ShowAdTask();
				provider.ShowAd(again);
				Assert.False(again.Success);
			}
			finally
			{
				Console.SetOut(console);
			}
		}

		class PrefixedPlacement : Placement
		{
			public PrefixedPlacement(string id) : base(id) { }
			/// <summary>
			/// Overrides a Java-backed property, which lets the test below see which implementation
			/// Java calls.
			/// </summary>
			public override string Id => "prefixed-" + base.Id;
		}

		[Fact]
		public void JavaReachesAManagedOverrideWhoseBaseCallReachesJava()
		{
			var placement = new PrefixedPlacement("p");
			// The adapter runs on the Java side yet writes the prefixed id, so Java reaches the
			// managed override.
			Assert.Equal("prefixed-p", new PlacementDBAdapter().ToContentValues(placement).GetAsString(PlacementDBAdapter.PlacementColumns.ColumnIdentifier));
			// The override's base.Id call reaches Java and returns "p".
			Assert.Equal("prefixed-p", placement.Id);
		}

		[Fact]
		public void ExceptionsCrossFromJavaToManagedCodeAndBack()
		{
			// Java's Enum.valueOf throws IllegalArgumentException with a "No enum constant"
			// message. It arrives as a RuntimeException subclass.
			var fromJava = Assert.ThrowsAny<Java.Lang.RuntimeException>(() => ViewUtility.Asset.ValueOf("none"));
			Assert.Contains("No enum constant", fromJava.Message);

			var thrown = new InvalidOperationException("the filter failed");
			// An exception thrown by the managed filter while Java calls it comes back to the
			// caller as the very same object, not a wrapper.
			var caught = Assert.Throws<InvalidOperationException>(() => UnzipUtility.Unzip(Zip("a.txt"), TempPath(), new Filter(_ => throw thrown)));
			Assert.Same(thrown, caught);
		}
	}
}
