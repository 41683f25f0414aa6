// Stand-in of Android's ContentValues and its SQLite database (android.database.sqlite), kept in real
// SQLite files through Microsoft.Data.Sqlite.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.Database;
using Android.Runtime;
using Microsoft.Data.Sqlite;

namespace Android.Content
{
	/// <summary>A set of column values; the GetAs readers convert as Android's do.</summary>
	[Register("android/content/ContentValues", DoNotGenerateAcw = true)]
	public sealed class ContentValues : Java.Lang.Object
	{
		internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();

		public void Put(string key, string value) => Values[key] = value;
		public void Put(string key, int value) => Values[key] = value;
		public void Put(string key, long value) => Values[key] = value;
		public void Put(string key, bool value) => Values[key] = value;

		public string GetAsString(string key) => Values.TryGetValue(key, out var v) && v != null ? v is bool b ? (b ? "true" : "false") : Convert.ToString(v, CultureInfo.InvariantCulture) : null;

		public long? GetAsLong(string key) => Values.TryGetValue(key, out var v) && v != null
			? v is string s ? (long.TryParse(s, out var n) ? n : null) : v is bool ? null : Convert.ToInt64(v) : null;

		public int? GetAsInteger(string key) => (int?)GetAsLong(key);

		/// <summary>A boolean, a number other than 0, or the string "true" or "1" reads as true.</summary>
		public bool? GetAsBoolean(string key) => Values.TryGetValue(key, out var v) && v != null
			? v is bool b ? b : v is string s ? s.Equals("true", StringComparison.OrdinalIgnoreCase) || s == "1" : Convert.ToInt64(v) != 0 : null;
	}
}

namespace Android.Database
{
	public interface ICursor : IDisposable
	{
		int Count { get; }
		string[] GetColumnNames();
		bool MoveToNext();
		string GetString(int columnIndex);
		void Close();
	}

	public static class DatabaseUtils
	{
		/// <summary>Puts the cursor's current row into values, each column as a string.</summary>
		public static void CursorRowToContentValues(ICursor cursor, Android.Content.ContentValues values)
		{
			var names = cursor.GetColumnNames();
			for (int i = 0; i < names.Length; i++)
				values.Put(names[i], cursor.GetString(i));
		}
	}

	/// <summary>The rows of a query, read at once.</summary>
	sealed class RowsCursor : Java.Lang.Object, ICursor
	{
		readonly string[] names;
		readonly List<object[]> rows = new List<object[]>();
		int position = -1;

		public RowsCursor(SqliteDataReader reader)
		{
			names = Enumerable.Range(0, reader.FieldCount).Select(reader.GetName).ToArray();
			while (reader.Read())
			{
				var row = new object[names.Length];
				reader.GetValues(row);
				rows.Add(row);
			}
		}

		public int Count => rows.Count;
		public string[] GetColumnNames() => names;
		public bool MoveToNext() => ++position < rows.Count;
		public string GetString(int columnIndex) => rows[position][columnIndex] is DBNull ? null : Convert.ToString(rows[position][columnIndex], CultureInfo.InvariantCulture);
		public void Close() { }
	}
}

namespace Android.Database.Sqlite
{
	[Register("android/database/sqlite/SQLiteDatabase", DoNotGenerateAcw = true)]
	public sealed class SQLiteDatabase : Java.Lang.Object
	{
		public interface ICursorFactory { }

		readonly SqliteConnection connection;

		SQLiteDatabase(string path)
		{
			Path = path;
			System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(path)));
			connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Pooling = false }.ToString());
			connection.Open();
		}

		public static SQLiteDatabase OpenOrCreateDatabase(string path, ICursorFactory factory) => new SQLiteDatabase(path);

		public string Path { get; }
		public bool IsOpen => connection.State == System.Data.ConnectionState.Open;

		/// <summary>The schema version the app keeps in the file (SQLite's user_version).</summary>
		public int Version
		{
			get { lock (connection) return Convert.ToInt32(Command("PRAGMA user_version", null).ExecuteScalar()); }
			set => ExecSQL("PRAGMA user_version = " + value);
		}

		/// <summary>A command with the arguments bound to its "?" parameters in order.</summary>
		SqliteCommand Command(string sql, object[] args)
		{
			var command = connection.CreateCommand();
			int n = 0;
			command.CommandText = System.Text.RegularExpressions.Regex.Replace(sql, @"\?(?!\d)|'[^']*'", m => m.Value == "?" ? "?" + ++n : m.Value);
			for (int i = 0; args != null && i < args.Length; i++)
				command.Parameters.AddWithValue("?" + (i + 1), args[i] ?? DBNull.Value);
			return command;
		}

		public void ExecSQL(string sql)
		{
			lock (connection)
				Command(sql, null).ExecuteNonQuery();
		}

		public ICursor RawQuery(string sql, string[] selectionArgs)
		{
			lock (connection)
				using (var reader = Command(sql, selectionArgs).ExecuteReader())
					return new RowsCursor(reader);
		}

		/// <summary>Inserts the row, replacing the row that has the same unique key; returns its row ID.</summary>
		public long Replace(string table, string nullColumnHack, Android.Content.ContentValues initialValues)
		{
			// The nullColumnHack argument is ignored, and a failing statement throws here.
			// Android's Replace catches the SQL error and returns -1.
			var v = initialValues.Values;
			var sql = $"INSERT OR REPLACE INTO {table} ({string.Join(", ", v.Keys)}) VALUES ({string.Join(", ", v.Keys.Select((k, i) => "?" + (i + 1)))}); SELECT last_insert_rowid()";
			lock (connection)
				return Convert.ToInt64(Command(sql, v.Values.ToArray()).ExecuteScalar());
		}

		public int Delete(string table, string whereClause, string[] whereArgs)
		{
			lock (connection)
				return Command($"DELETE FROM {table}" + (whereClause == null ? "" : " WHERE " + whereClause), whereArgs).ExecuteNonQuery();
		}

		public void Close()
		{
			lock (connection)
				connection.Close();
		}
	}
}
