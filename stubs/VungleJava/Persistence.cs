// Stand-in of the Java side of com.vungle.warren.persistence: the Repository that keeps the SDK's models
// in its SQLite database (work on the IO executor, callbacks on the UI executor), its FutureResult and
// VungleDatabaseCreator, and the DatabaseHelper that opens the database (written from the binding's
// names, signatures and comments).
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content;
using Android.Database;
using Android.Database.Sqlite;
using Android.Emulation;

namespace VungleJava
{
	[JavaClass("com/vungle/warren/persistence/DatabaseHelper")]
	internal sealed class DatabaseHelper : JObject
	{
		const string Create = "create.(Landroid/database/sqlite/SQLiteDatabase;)V";
		readonly string path;
		readonly int version;
		readonly object factory;
		SQLiteDatabase db;

		public DatabaseHelper(Context context, string name, int version, object factory)
		{
			path = Path.Combine(Path.GetDirectoryName(context.FilesDir.AbsolutePath), "databases", name);
			this.version = version;
			this.factory = factory;
		}

		/// <summary>The open database: its tables made by the factory when it is new, upgraded when its version is older.</summary>
		public SQLiteDatabase Database
		{
			get
			{
				lock (this)
				{
					if (db != null)
						return db;
					var opened = SQLiteDatabase.OpenOrCreateDatabase(path, null);
					if (opened.Version == 0)
						Jvm.Invoke(factory, Create, opened);
					else if (opened.Version != version)
						Jvm.Invoke(factory, "onUpgrade.(Landroid/database/sqlite/SQLiteDatabase;II)V", opened, opened.Version, version);
					opened.Version = version;
					return db = opened;
				}
			}
		}

		public void DropAndCreate()
		{
			lock (this)
			{
				Jvm.Invoke(factory, "destroy.(Landroid/database/sqlite/SQLiteDatabase;)V", Database);
				Jvm.Invoke(factory, Create, Database);
			}
		}
	}

	[JavaClass("com/vungle/warren/persistence/Repository$VungleDatabaseCreator", "com/vungle/warren/persistence/DatabaseHelper$DatabaseFactory")]
	internal class VungleDatabaseCreator : JObject
	{
		[JavaMember("<init>.(Landroid/content/Context;)V")]
		public VungleDatabaseCreator(Context context) { }

		[JavaMember("create.(Landroid/database/sqlite/SQLiteDatabase;)V")]
		void Create(SQLiteDatabase db)
		{
			db.ExecSQL(PlacementDBAdapter.CreateQuery);
			db.ExecSQL(AdAssetDBAdapter.CreateQuery);
			db.ExecSQL(AdvertisementDBAdapter.CreateQuery);
		}

		[JavaMember("destroy.(Landroid/database/sqlite/SQLiteDatabase;)V")]
		void Destroy(SQLiteDatabase db)
		{
			foreach (var table in new[] { "placement", "adAsset", "advertisement" })
				db.ExecSQL("DROP TABLE IF EXISTS " + table);
		}

		/// <summary>The tables cache what the ad server sent, so an upgrade makes them anew.</summary>
		[JavaMember("onUpgrade.(Landroid/database/sqlite/SQLiteDatabase;II)V")]
		void OnUpgrade(SQLiteDatabase db, int oldVersion, int newVersion)
		{
			Jvm.Invoke(this, "destroy.(Landroid/database/sqlite/SQLiteDatabase;)V", db);
			Jvm.Invoke(this, "create.(Landroid/database/sqlite/SQLiteDatabase;)V", db);
		}
	}

	[JavaClass("com/vungle/warren/persistence/Repository$FutureResult", "java/util/concurrent/Future")]
	internal class FutureResult : JObject
	{
		readonly object future;

		[JavaMember("<init>.(Ljava/util/concurrent/Future;)V")]
		public FutureResult(object future) { this.future = future; }

		[JavaMember("isCancelled.()Z")]
		bool IsCancelled() => (bool)Jvm.Invoke(future, "isCancelled.()Z");

		[JavaMember("isDone.()Z")]
		bool IsDone() => (bool)Jvm.Invoke(future, "isDone.()Z");

		[JavaMember("cancel.(Z)Z")]
		bool Cancel(bool mayInterruptIfRunning) => (bool)Jvm.Invoke(future, "cancel.(Z)Z", mayInterruptIfRunning);

		/// <summary>
		/// This stub forwards the wrapped future's get as it is, so a failed or interrupted job is
		/// not caught here; the SDK's FutureResult catches those cases and returns null.
		/// </summary>
		[JavaMember("get.()Ljava/lang/Object;")]
		object Get() => Jvm.Invoke(future, "get.()Ljava/lang/Object;");

		[JavaMember("get.(JLjava/util/concurrent/TimeUnit;)Ljava/lang/Object;")]
		object Get(long timeout, object unit) => Jvm.Invoke(future, "get.(JLjava/util/concurrent/TimeUnit;)Ljava/lang/Object;", timeout, unit);
	}

	[JavaClass("com/vungle/warren/persistence/Repository")]
	internal class Repository : JObject
	{
		const int Version = 1;
		const string Execute = "execute.(Ljava/lang/Runnable;)V";
		static readonly PlacementDBAdapter placementAdapter = new PlacementDBAdapter();
		readonly object designer, io, ui;
		readonly DatabaseHelper helper;

		[JavaMember("<init>.(Landroid/content/Context;Lcom/vungle/warren/persistence/Designer;Ljava/util/concurrent/ExecutorService;Ljava/util/concurrent/ExecutorService;)V")]
		public Repository(Context context, object designer, object io, object ui)
		{
			this.designer = designer;
			this.io = io;
			this.ui = ui;
			helper = new DatabaseHelper(context, "vungle_db", Version, new VungleDatabaseCreator(context));
		}

		SQLiteDatabase Db => helper.Database;

		void Run(Action job) => Jvm.Invoke(io, Execute, new JTask(job));
		void OnUi(Action job) => Jvm.Invoke(ui, Execute, new JTask(job));

		FutureResult Future(Func<object> job)
		{
			var task = new JFutureTask(job);
			Jvm.Invoke(io, Execute, task);
			return new FutureResult(task);
		}

		/// <summary>The adapter for a model class: its table and its row conversion.</summary>
		static (object Adapter, string Table) AdapterFor(JClass cls)
		{
			// Only Placement and its subclasses find an adapter in this stub, so saving, loading
			// or deleting any other model throws; the SDK's Repository keeps adapters for more
			// models, such as Advertisement and AdAsset.
			for (var c = cls; c != null; c = c.Super)
				if (c.Name == "com/vungle/warren/model/Placement")
					return (placementAdapter, (string)Jvm.Invoke(placementAdapter, "tableName.()Ljava/lang/String;"));
			throw new JavaException(new JIllegalArgumentException("No DBAdapter for " + cls.Name));
		}

		static ContentValues ToRow(object adapter, object model) => (ContentValues)Jvm.Invoke(adapter, "toContentValues.(Ljava/lang/Object;)Landroid/content/ContentValues;", model);

		List<object> Query(JClass cls, string where, params string[] args)
		{
			var (adapter, table) = AdapterFor(cls);
			var models = new List<object>();
			using var cursor = Db.RawQuery($"SELECT * FROM {table}" + (where == null ? "" : " WHERE " + where), args);
			while (cursor.MoveToNext())
			{
				var row = new ContentValues();
				DatabaseUtils.CursorRowToContentValues(cursor, row);
				models.Add(Jvm.Invoke(adapter, "fromContentValues.(Landroid/content/ContentValues;)Ljava/lang/Object;", row));
			}
			return models;
		}

		object LoadModel(string id, JClass cls)
		{
			var found = Query(cls, "item_id = ?", id);
			return found.Count > 0 ? found[0] : null;
		}

		void SaveModel(object model)
		{
			var (adapter, table) = AdapterFor(Jvm.ClassOf(model));
			Db.Replace(table, null, ToRow(adapter, model));
		}

		List<object> ValidPlacements() => Query(Jvm.FindClass("com/vungle/warren/model/Placement"), "is_valid = ?", "1");

		List<object> Column(string sql, string arg)
		{
			var values = new List<object>();
			using var cursor = Db.RawQuery(sql, new[] { arg });
			while (cursor.MoveToNext())
				values.Add(cursor.GetString(0));
			return values;
		}

		/// <summary>Opens the database, making or upgrading its tables.</summary>
		[JavaMember("init.()V")]
		void Init() => _ = Db;

		[JavaMember("load.(Ljava/lang/String;Ljava/lang/Class;)Lcom/vungle/warren/persistence/Repository$FutureResult;")]
		FutureResult Load(string id, JClass cls) => Future(() => LoadModel(id, cls));

		[JavaMember("load.(Ljava/lang/String;Ljava/lang/Class;Lcom/vungle/warren/persistence/Repository$LoadCallback;)V")]
		void Load(string id, JClass cls, object callback) => Run(() =>
		{
			var model = LoadModel(id, cls);
			OnUi(() => Jvm.Invoke(callback, "onLoaded.(Ljava/lang/Object;)V", model));
		});

		[JavaMember("loadAll.(Ljava/lang/Class;)Lcom/vungle/warren/persistence/Repository$FutureResult;")]
		FutureResult LoadAll(JClass cls) => Future(() => new JArrayList(Query(cls, null)));

		[JavaMember("save.(Ljava/lang/Object;)V")]
		void Save(object model) => Run(() => SaveModel(model));

		[JavaMember("save.(Ljava/lang/Object;Lcom/vungle/warren/persistence/Repository$SaveCallback;)V")]
		void Save(object model, object callback) => Run(() =>
		{
			SaveModel(model);
			OnUi(() => Jvm.Invoke(callback, "onSaved.()V"));
		});

		[JavaMember("delete.(Ljava/lang/Object;)V")]
		void Delete(object model) => Run(() =>
		{
			var (adapter, table) = AdapterFor(Jvm.ClassOf(model));
			Db.Delete(table, "item_id = ?", new[] { ToRow(adapter, model).GetAsString("item_id") });
		});

		[JavaMember("getValidPlacements.()Lcom/vungle/warren/persistence/Repository$FutureResult;")]
		FutureResult GetValidPlacements() => Future(() => new JArrayList(ValidPlacements().ConvertAll(p => (object)((Placement)p).id)));

		[JavaMember("loadValidPlacements.()Lcom/vungle/warren/persistence/Repository$FutureResult;")]
		FutureResult LoadValidPlacements() => Future(() => new JArrayList(ValidPlacements()));

		/// <summary>The given placements become the valid ones (saved as such); the others are kept but no longer valid.</summary>
		[JavaMember("setValidPlacements.(Ljava/util/List;)V")]
		void SetValidPlacements(JArrayList placements) => Run(() =>
		{
			Db.ExecSQL("UPDATE placement SET is_valid = 0");
			foreach (var p in placements.ToArray())
			{
				Jvm.Invoke(p, "setValid.(Z)V", true);
				SaveModel(p);
			}
		});

		[JavaMember("findAdsForPlacement.(Ljava/lang/String;)Lcom/vungle/warren/persistence/Repository$FutureResult;")]
		FutureResult FindAdsForPlacement(string placementId) => Future(() => new JArrayList(Column("SELECT item_id FROM advertisement WHERE placement_id = ?", placementId)));

		[JavaMember("getAdvertisementAssetDirectory.(Ljava/lang/String;)Lcom/vungle/warren/persistence/Repository$FutureResult;")]
		FutureResult GetAdvertisementAssetDirectory(string id) => Future(() => Jvm.Invoke(designer, "getAssetDirectory.(Ljava/lang/String;)Ljava/io/File;", id));

		[JavaMember("deleteAdvertisement.(Ljava/lang/String;)V")]
		void DeleteAdvertisement(string id) => Run(() =>
		{
			Db.Delete("adAsset", "ad_identifier = ?", new[] { id });
			Db.Delete("advertisement", "item_id = ?", new[] { id });
			Jvm.Invoke(designer, "deleteAssets.(Ljava/lang/String;)V", id);
		});

		// Reports are not kept here: the binding has no report model nor table, so there is none to send
		// and none whose state to update.
		[JavaMember("loadAllReportToSend.()Lcom/vungle/warren/persistence/Repository$FutureResult;")]
		FutureResult LoadAllReportToSend() => Future(() => new JArrayList());

		[JavaMember("loadReadyOrFailedReportToSend.()Lcom/vungle/warren/persistence/Repository$FutureResult;")]
		FutureResult LoadReadyOrFailedReportToSend() => Future(() => new JArrayList());

		[JavaMember("updateAndSaveReportState.(Ljava/lang/String;Ljava/lang/String;II)V")]
		void UpdateAndSaveReportState(string placementId, string appId, int from, int to) { }

		[JavaMember("clearAllData.()V")]
		void ClearAllData() => Run(() =>
		{
			Jvm.Invoke(designer, "clearCache.()V");
			helper.DropAndCreate();
		});
	}
}
