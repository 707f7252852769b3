// Stand-in for SQL Server written for this project: the list of databases (one SQLite file each),
// the system views (sys.*, INFORMATION_SCHEMA.*, sysprocesses) and BACKUP / RESTORE.
using System.Globalization;
using System.Text.Json;
using Microsoft.Data.Sqlite;

namespace SqlStub;

class Db
{
	public int Id { get; set; }
	public string Name { get; set; }
	public string File { get; set; }
	public string DataLogical { get; set; }
	public string LogLogical { get; set; }
	public string DataPhys { get; set; }
	public string LogPhys { get; set; }
	public string Recovery { get; set; } = "FULL";
	public string Access { get; set; } = "MULTI_USER";
	public DateTime Created { get; set; } = DateTime.Now;
	/// <summary>One writer at a time per database, held to the end of the writer's transaction
	/// (SQLite's own busy polling lets a busy writer starve the others).</summary>
	[System.Text.Json.Serialization.JsonIgnore] public SemaphoreSlim Gate { get; } = new(1, 1);
}

/// <summary>A result set built in memory (system views, RESTORE HEADERONLY ...).</summary>
class Rs
{
	public List<string> Names = new(), Types = new();
	public List<object[]> Rows = new();
	public Rs(string cols) { foreach (var c in cols.Split(',')) { var p = c.Trim().Split(' '); Names.Add(p[0]); Types.Add(p[1]); } }
}

static class Catalog
{
	public static string Dir, BackupDir;
	static readonly object L = new();
	static List<Db> dbs = new();
	static string CatFile => Path.Combine(Dir, "catalog.json");
	static readonly CultureInfo IC = CultureInfo.InvariantCulture;

	public static Db Find(string n) { lock (L) return dbs.FirstOrDefault(d => d.Name.Equals(n?.Trim(), Fn.OIC)); }
	public static Db ById(int id) { lock (L) return dbs.FirstOrDefault(d => d.Id == id); }
	public static List<Db> All() { lock (L) return dbs.OrderBy(d => d.Id).ToList(); }
	public static bool Current(Db d) { lock (L) return dbs.Contains(d); }

	public static void Load()
	{
		Directory.CreateDirectory(Dir);
		if (System.IO.File.Exists(CatFile))
			dbs = JsonSerializer.Deserialize<List<Db>>(System.IO.File.ReadAllText(CatFile)).Where(d => System.IO.File.Exists(d.File)).ToList();
		int id = 1;
		foreach (var n in new[] { "master", "tempdb", "model", "msdb" })
			if (Find(n) == null) Create(n, id: id++); else id++;
	}

	static void Save() => System.IO.File.WriteAllText(CatFile, JsonSerializer.Serialize(dbs, new JsonSerializerOptions { WriteIndented = true }));

	static string FileFor(string name) =>
		Path.Combine(Dir, string.Concat(name.Select(c => char.IsLetterOrDigit(c) || c is '_' or '-' or '.' ? c : '_')) + ".sqlite");

	public static SqliteConnection OpenFile(string file, bool ro = false)
	{
		var c = new SqliteConnection($"Data Source={file};Pooling=False" + (ro ? ";Mode=ReadOnly" : ""));
		c.Open();
		c.CreateCollation("TCI", (a, b) => Fn.CmpStr(a, b));
		return c;
	}

	public static Db Create(string name, string dl = null, string ll = null, string dp = null, string lp = null, int id = 0)
	{
		lock (L)
		{
			if (Find(name) != null) throw new TErr(1801, $"Database '{name}' already exists. Choose a different database name.");
			var f = FileFor(name);
			foreach (var x in new[] { f, f + "-wal", f + "-shm" }) System.IO.File.Delete(x);
			using (var c = OpenFile(f)) { using var cmd = c.CreateCommand(); cmd.CommandText = "PRAGMA journal_mode=WAL; CREATE TABLE __stub(x int); DROP TABLE __stub;"; cmd.ExecuteNonQuery(); }
			var d = new Db
			{
				Id = id > 0 ? id : Math.Max(4, dbs.Count == 0 ? 4 : dbs.Max(x => x.Id)) + 1, Name = name, File = f,
				DataLogical = dl ?? name, LogLogical = ll ?? name + "_log",
				DataPhys = dp ?? Path.Combine(Dir, name + ".mdf"), LogPhys = lp ?? Path.Combine(Dir, name + "_log.ldf")
			};
			dbs.Add(d); Save();
			return d;
		}
	}

	public static void Drop(Db d)
	{
		lock (L)
		{
			dbs.Remove(d); Save();
			SqliteConnection.ClearAllPools();
			foreach (var x in new[] { d.File, d.File + "-wal", d.File + "-shm" }) try { System.IO.File.Delete(x); } catch { }
		}
	}

	public static void Changed() { lock (L) Save(); }

	// ---------------- system views ----------------
	static readonly Dictionary<string, string> Ddl = new()
	{
		["databases"] = "name nvarchar(128), database_id int, source_database_id int, create_date datetime, compatibility_level tinyint, collation_name nvarchar(128), user_access tinyint, user_access_desc nvarchar(60), is_read_only bit, state tinyint, state_desc nvarchar(60), recovery_model tinyint, recovery_model_desc nvarchar(60)",
		["master_files"] = "database_id int, file_id int, type tinyint, type_desc nvarchar(60), data_space_id int, name nvarchar(128), physical_name nvarchar(260), state tinyint, state_desc nvarchar(60), size int, max_size int, growth int",
		["database_files"] = "file_id int, type tinyint, type_desc nvarchar(60), data_space_id int, name nvarchar(128), physical_name nvarchar(260), state tinyint, state_desc nvarchar(60), size int, max_size int, growth int",
		["dm_exec_requests"] = "session_id smallint, request_id int, start_time datetime, status nvarchar(30), command nvarchar(32), database_id smallint, blocking_session_id smallint, wait_type nvarchar(60), percent_complete real, estimated_completion_time bigint, total_elapsed_time int",
		["sysprocesses"] = "spid smallint, blocked smallint, dbid smallint, login_time datetime, last_batch datetime, open_tran smallint, status nchar(30), hostname nchar(128), program_name nchar(128), hostprocess nchar(10), cmd nchar(16), loginame nchar(128)",
		["tables"] = "name nvarchar(128), object_id int, schema_id int, type char(2), type_desc nvarchar(60), create_date datetime, modify_date datetime",
		["is_columns"] = "TABLE_CATALOG nvarchar(128), TABLE_SCHEMA nvarchar(128), TABLE_NAME nvarchar(128), COLUMN_NAME nvarchar(128), ORDINAL_POSITION int, COLUMN_DEFAULT nvarchar(4000), IS_NULLABLE varchar(3), DATA_TYPE nvarchar(128), CHARACTER_MAXIMUM_LENGTH int, CHARACTER_OCTET_LENGTH int, NUMERIC_PRECISION tinyint, NUMERIC_PRECISION_RADIX smallint, NUMERIC_SCALE int, DATETIME_PRECISION smallint, CHARACTER_SET_NAME nvarchar(128), COLLATION_NAME nvarchar(128)",
		["is_tables"] = "TABLE_CATALOG nvarchar(128), TABLE_SCHEMA nvarchar(128), TABLE_NAME nvarchar(128), TABLE_TYPE varchar(10)",
	};

	public static bool IsView(string k) => Ddl.ContainsKey(k);

	static long Pages(string f) { try { return Math.Max(1, new FileInfo(f).Length / 8192); } catch { return 1; } }

	/// <summary>Fills temp table `$key[$db]` in the session's connection with the view's rows.</summary>
	public static void Materialize(Session s, string key, string db, string tname)
	{
		var rows = new List<object[]>();
		var all = All();
		switch (key)
		{
			case "databases":
				// State is always ONLINE, compatibility level 150 and the collation fixed; any
				// user_access other than MULTI_USER becomes 1 and any recovery model other than
				// FULL becomes 3, so RESTRICTED_USER and BULK_LOGGED get the codes of SINGLE_USER
				// and SIMPLE, unlike SQL Server's 2 for each.
				foreach (var d in all)
					rows.Add(new object[] { d.Name, d.Id, null, d.Created.ToString(Fn.DtFmt, IC), 150, "SQL_Latin1_General_CP1_CI_AS", d.Access == "MULTI_USER" ? 0 : 1, d.Access, 0, 0, "ONLINE", d.Recovery == "FULL" ? 1 : 3, d.Recovery });
				break;
			case "master_files":
				foreach (var d in all)
				{
					rows.Add(new object[] { d.Id, 1, 0, "ROWS", 1, d.DataLogical, d.DataPhys, 0, "ONLINE", Pages(d.File) + Pages(d.File + "-wal"), -1, 8192 });
					rows.Add(new object[] { d.Id, 2, 1, "LOG", 0, d.LogLogical, d.LogPhys, 0, "ONLINE", Math.Max(1, Pages(d.File + "-wal")), 268435456, 8192 });
				}
				break;
			case "database_files":
				{
					var d = Find(db) ?? throw TErr.NoDb(db);
					rows.Add(new object[] { 1, 0, "ROWS", 1, d.DataLogical, d.DataPhys, 0, "ONLINE", Pages(d.File) + Pages(d.File + "-wal"), -1, 8192 });
					rows.Add(new object[] { 2, 1, "LOG", 0, d.LogLogical, d.LogPhys, 0, "ONLINE", Math.Max(1, Pages(d.File + "-wal")), 268435456, 8192 });
					break;
				}
			case "dm_exec_requests":
				// Blocking session is always 0 and wait type null here, while SQL Server reports
				// the session that blocks a request and what it waits on.
				foreach (var x in Server.Sessions.Values.Where(x => x.Cmd != null))
					rows.Add(new object[] { x.Spid, 0, x.ReqStart.ToString(Fn.DtFmt, IC), "running", x.Cmd, x.Cur?.Id, 0, null, x.Pct, x.EstMs, (long)(DateTime.Now - x.ReqStart).TotalMilliseconds });
				break;
			case "sysprocesses":
				foreach (var x in Server.Sessions.Values)
					rows.Add(new object[] { x.Spid, 0, x.Cur?.Id, x.LoginTime.ToString(Fn.DtFmt, IC), x.LastBatch.ToString(Fn.DtFmt, IC), x.TranCount, x.Cmd != null ? "runnable" : "sleeping", x.Host, x.App, x.Pid, x.Cmd ?? "AWAITING COMMAND", x.Login });
				break;
			default:
				{
					var d = Find(db) ?? throw TErr.NoDb(db);
					using var c = OpenFile(d.File, true);
					var tabs = new List<string>();
					using (var cmd = c.CreateCommand())
					{
						cmd.CommandText = "SELECT name FROM sqlite_master WHERE type IN ('table','view') AND name NOT LIKE 'sqlite%' AND substr(name,1,2) <> '__' ORDER BY name";
						using var r = cmd.ExecuteReader();
						while (r.Read()) tabs.Add(r.GetString(0));
					}
					int oid = 1000;
					foreach (var t in tabs)
					{
						oid += 16;
						// Object ids are made up on each call (1016, 1032, ... in name order), so
						// they shift when a table is added, and both dates are the database's
						// creation time rather than the table's.
						if (key == "tables") { rows.Add(new object[] { t, oid, 1, "U", "USER_TABLE", d.Created.ToString(Fn.DtFmt, IC), d.Created.ToString(Fn.DtFmt, IC) }); continue; }
						if (key == "is_tables") { rows.Add(new object[] { d.Name, "dbo", t, "BASE TABLE" }); continue; }
						foreach (var col in Columns(c, "main", t))
						{
							var (bt, len, prec, scale) = TypeParts(col.Type, col.Ident);
							// CHARACTER_SET_NAME is UNICODE for every character type and
							// DATETIME_PRECISION is 3 for every type Fn.IsDate accepts; SQL Server
							// gives iso_1 for char and varchar and sets the precision per type.
							rows.Add(new object[] { d.Name, "dbo", t, col.Name, col.Ord, col.Default, col.NotNull ? "NO" : "YES", bt, len, len is int n && n > 0 && bt.StartsWith("n") ? n * 2 : len,
								prec, prec != null ? (bt is "float" or "real" ? 2 : 10) : null, scale, Fn.IsDate(bt) ? 3 : null, Fn.IsChar(bt) ? "UNICODE" : null, Fn.IsChar(bt) ? "SQL_Latin1_General_CP1_CI_AS" : null });
						}
					}
					break;
				}
		}
		using var cm = s.C.CreateCommand();
		cm.CommandText = $"DROP TABLE IF EXISTS temp.\"{tname}\"; CREATE TEMP TABLE \"{tname}\" ({string.Join(", ", Ddl[key].Split(", ").Select(x => Fn.IsChar(Fn.BaseType(x.Split(' ')[1])) ? x + " COLLATE TCI" : x))})";
		cm.ExecuteNonQuery();
		if (rows.Count == 0) return;
		int n2 = rows[0].Length;
		cm.CommandText = $"INSERT INTO temp.\"{tname}\" VALUES ({string.Join(",", Enumerable.Range(0, n2).Select(k => "$p" + k))})";
		for (int k = 0; k < n2; k++) cm.Parameters.Add(new SqliteParameter("$p" + k, null));
		foreach (var r in rows)
		{
			for (int k = 0; k < n2; k++) cm.Parameters[k].Value = r[k] ?? DBNull.Value;
			cm.ExecuteNonQuery();
		}
	}

	public record ColInfo(string Name, string Type, bool NotNull, string Default, bool Ident, int Ord);

	public static List<ColInfo> Columns(SqliteConnection c, string schema, string table)
	{
		var l = new List<ColInfo>();
		using var cmd = c.CreateCommand();
		cmd.CommandText = $"PRAGMA \"{schema}\".table_info(\"{table.Replace("\"", "\"\"")}\")";
		using var r = cmd.ExecuteReader();
		while (r.Read())
		{
			string t = r.IsDBNull(2) ? "" : r.GetString(2);
			bool ident = r.GetInt64(5) == 1 && t == "INTEGER";
			l.Add(new ColInfo(r.GetString(1), ident ? "int" : t, r.GetInt64(3) == 1 || ident, r.IsDBNull(4) ? null : "(" + r.GetString(4) + ")", ident, (int)r.GetInt64(0) + 1));
		}
		return l;
	}

	/// <summary>T-SQL type name, max length, precision and scale from a declared type.</summary>
	public static (string, object, object, object) TypeParts(string t, bool ident = false)
	{
		string b = Fn.BaseType(t);
		if (b == "" || b == "integer") b = "int";
		var m = System.Text.RegularExpressions.Regex.Match(t, @"\(\s*(\w+)\s*(?:,\s*(\d+))?\s*\)");
		object len = null, prec = null, scale = null;
		if (Fn.IsChar(b) || b.Contains("binary"))
			len = b is "text" or "ntext" or "xml" ? 2147483647 : !m.Success ? (b == "uniqueidentifier" ? null : 1) : m.Groups[1].Value.Equals("max", Fn.OIC) || m.Groups[1].Value == "2147483647" ? -1 : int.Parse(m.Groups[1].Value);
		if (b == "uniqueidentifier") len = null;
		switch (b)
		{
			case "int": prec = 10; scale = 0; break;
			case "bigint": prec = 19; scale = 0; break;
			case "smallint": prec = 5; scale = 0; break;
			case "tinyint": prec = 3; scale = 0; break;
			case "float": prec = 53; break;
			case "real": prec = 24; break;
			case "money": prec = 19; scale = 4; break;
			case "decimal" or "numeric": prec = m.Success ? int.Parse(m.Groups[1].Value) : 18; scale = m.Success && m.Groups[2].Success ? int.Parse(m.Groups[2].Value) : 0; break;
		}
		return (b, len, prec, scale);
	}

	// ---------------- BACKUP / RESTORE ----------------
	const string SetCols = "Position, BackupName, BackupDescription, DatabaseName, BackupStartDate, BackupFinishDate, DataLogical, LogLogical, DataPhys, LogPhys, Size, DbCreated";

	static TErr Abort(string what, TErr first) { var e = first; while (e.Next != null) e = e.Next; e.Next = new TErr(3013, $"{what} is terminating abnormally."); return first; }

	static List<Dictionary<string, object>> ReadSets(string path, string what, bool data = false)
	{
		if (!System.IO.File.Exists(path))
			throw Abort(what, new TErr(3201, $"Cannot open backup device '{path}'. Operating system error 2(The system cannot find the file specified.)."));
		try
		{
			using var c = OpenFile(path, true);
			using var cmd = c.CreateCommand();
			cmd.CommandText = $"SELECT {SetCols}{(data ? ", Data" : "")} FROM backupset ORDER BY Position";
			using var r = cmd.ExecuteReader();
			var l = new List<Dictionary<string, object>>();
			while (r.Read())
			{
				var d = new Dictionary<string, object>();
				for (int k = 0; k < r.FieldCount; k++) d[r.GetName(k)] = r.IsDBNull(k) ? null : r.GetValue(k);
				l.Add(d);
			}
			return l;
		}
		catch (SqliteException)
		{
			throw Abort(what, new TErr(3241, $"The media family on device '{path}' is incorrectly formed. SQL Server cannot process this media family."));
		}
	}

	static Dictionary<string, object> SetAt(string path, int file, string what, bool data = false)
	{
		var sets = ReadSets(path, what, data);
		if (file <= 0) file = 1;
		return sets.FirstOrDefault(x => Convert.ToInt32(x["Position"]) == file)
			?? throw Abort(what, new TErr(3206, $"Cannot find file ID {file} on device '{path}'."));
	}

	public static Rs HeaderOnly(string path, int file)
	{
		var rs = new Rs("BackupName nvarchar, BackupDescription nvarchar, BackupType smallint, ExpirationDate datetime, Compressed bit, Position smallint, DeviceType tinyint, UserName nvarchar, ServerName nvarchar, DatabaseName nvarchar, DatabaseVersion int, DatabaseCreationDate datetime, BackupSize numeric, FirstLSN numeric, LastLSN numeric, CheckpointLSN numeric, DatabaseBackupLSN numeric, BackupStartDate datetime, BackupFinishDate datetime, SortOrder smallint, CodePage smallint, CompatibilityLevel tinyint, SoftwareVersionMajor int, MachineName nvarchar, Collation nvarchar, IsCopyOnly bit, RecoveryModel nvarchar, BackupTypeDescription nvarchar, CompressedBackupSize numeric");
		// BackupType, RecoveryModel, user name, versions and LSNs are fixed or made up from the
		// position, whatever the database's own recovery model was; SQL Server reads them from the
		// backup media.
		foreach (var s in ReadSets(path, "RESTORE HEADERONLY").Where(x => file <= 0 || Convert.ToInt32(x["Position"]) == file))
		{
			long lsn = 34000000010000000 + Convert.ToInt64(s["Position"]) * 100000;
			rs.Rows.Add(new object[] { s["BackupName"], s["BackupDescription"], 1, null, 0, s["Position"], 2, "sa", Server.Name, s["DatabaseName"], 904, s["DbCreated"], s["Size"],
				lsn, lsn + 200, lsn + 100, 0, s["BackupStartDate"], s["BackupFinishDate"], 52, 0, 150, 15, Server.Name, "SQL_Latin1_General_CP1_CI_AS", 0, "FULL", "Database", s["Size"] });
		}
		return rs;
	}

	public static Rs FileListOnly(string path, int file)
	{
		var s = SetAt(path, file, "RESTORE FILELISTONLY");
		var rs = new Rs("LogicalName nvarchar, PhysicalName nvarchar, Type char, FileGroupName nvarchar, Size numeric, MaxSize numeric, FileId bigint, BackupSizeInBytes bigint, FileGroupId int, IsReadOnly bit, IsPresent bit");
		long size = Convert.ToInt64(s["Size"]);
		rs.Rows.Add(new object[] { s["DataLogical"], s["DataPhys"], "D", "PRIMARY", Math.Max(size, 8388608), 35184372080640L, 1L, size, 1, 0, 1 });
		rs.Rows.Add(new object[] { s["LogLogical"], s["LogPhys"], "L", null, 8388608L, 2199023255552L, 2L, 0L, 0, 0, 1 });
		return rs;
	}

	/// <summary>
	/// Only checks that the file opens as a backup set table and holds the requested set; the
	/// stored data itself is not checked, unlike SQL Server's RESTORE VERIFYONLY.
	/// </summary>
	public static void VerifyOnly(string path, int file) => SetAt(path, file, "VERIFY DATABASE");

	/// <summary>
	/// The backup device written here is a SQLite file with one row per set, so a real SQL Server
	/// .bak file fails to read with error 3241, and SQL Server cannot restore these files.
	/// </summary>
	public static long Backup(Db d, string path, bool init, string name, string desc, DateTime? when = null)
	{
		var dir = Path.GetDirectoryName(Path.GetFullPath(path));
		if (!Directory.Exists(dir))
			throw Abort("BACKUP DATABASE", new TErr(3201, $"Cannot open backup device '{path}'. Operating system error 3(The system cannot find the path specified.)."));
		var start = when ?? DateTime.Now;
		var tmp = Path.Combine(Dir, $"backup-{Guid.NewGuid():N}.tmp");
		byte[] bytes;
		try
		{
			using (var src = OpenFile(d.File, true)) using (var dst = OpenFile(tmp)) src.BackupDatabase(dst);
			bytes = System.IO.File.ReadAllBytes(tmp);
		}
		finally { System.IO.File.Delete(tmp); }
		if (init && System.IO.File.Exists(path)) System.IO.File.Delete(path);
		if (System.IO.File.Exists(path)) ReadSets(path, "BACKUP DATABASE");
		using var c = OpenFile(path);
		using var cmd = c.CreateCommand();
		cmd.CommandText = "CREATE TABLE IF NOT EXISTS backupset (Position int, BackupName text, BackupDescription text, DatabaseName text, BackupStartDate text, BackupFinishDate text, DataLogical text, LogLogical text, DataPhys text, LogPhys text, Size int, DbCreated text, Data blob)";
		cmd.ExecuteNonQuery();
		cmd.CommandText = "SELECT ifnull(max(Position),0)+1 FROM backupset";
		long pos = (long)cmd.ExecuteScalar();
		cmd.CommandText = $"INSERT INTO backupset ({SetCols}, Data) VALUES ($pos,$n,$de,$db,$s,$f,$dl,$ll,$dp,$lp,$sz,$cr,$data)";
		void P(string k, object v) => cmd.Parameters.AddWithValue(k, v ?? DBNull.Value);
		P("$pos", pos); P("$n", name ?? $"{d.Name}-Full Database Backup"); P("$de", desc); P("$db", d.Name);
		P("$s", start.ToString(Fn.DtFmt, IC)); P("$f", (when?.AddSeconds(3) ?? DateTime.Now).ToString(Fn.DtFmt, IC)); P("$dl", d.DataLogical); P("$ll", d.LogLogical);
		P("$dp", d.DataPhys); P("$lp", d.LogPhys); P("$sz", (long)bytes.Length); P("$cr", d.Created.ToString(Fn.DtFmt, IC)); P("$data", bytes);
		cmd.ExecuteNonQuery();
		return Math.Max(1, bytes.Length / 8192);
	}

	/// <summary>RESTORE DATABASE: makes the database anew from a backup set; returns pages.</summary>
	public static long Restore(Session s, string name, string path, int file, Dictionary<string, string> moves, bool replace, int stats, Action<string> info)
	{
		const string W = "RESTORE DATABASE";
		var set = SetAt(path, file, W, true);
		string dl = (string)set["DataLogical"], ll = (string)set["LogLogical"], src = (string)set["DatabaseName"];
		foreach (var k in moves.Keys)
			if (!k.Equals(dl, Fn.OIC) && !k.Equals(ll, Fn.OIC))
				throw Abort(W, new TErr(3234, $"Logical file '{k}' is not part of database '{name}'. Use RESTORE FILELISTONLY to list the logical file names."));
		string Mv(string logical, string def) => moves.FirstOrDefault(x => x.Key.Equals(logical, Fn.OIC)).Value ?? def;
		var old = Find(name);
		string dp = Mv(dl, old?.DataPhys ?? Path.Combine(Dir, name + ".mdf")), lp = Mv(ll, old?.LogPhys ?? Path.Combine(Dir, name + "_log.ldf"));
		foreach (var (lg, p) in new[] { (dl, dp), (ll, lp) })
		{
			if (!Directory.Exists(Path.GetDirectoryName(Path.GetFullPath(p))))
				throw Abort(W, new TErr(5133, $"Directory lookup for the file \"{p}\" failed with the operating system error 2(The system cannot find the file specified.).")
				{ Next = new TErr(3156, $"File '{lg}' cannot be restored to '{p}'. Use WITH MOVE to identify a valid location for the file.") { Next = new TErr(3119, "Problems were identified while planning for the RESTORE statement. Previous messages provide details.") } });
			var user = All().FirstOrDefault(x => x != old && (x.DataPhys.Equals(p, Fn.OIC) || x.LogPhys.Equals(p, Fn.OIC)));
			if (user != null)
				throw Abort(W, new TErr(1834, $"The file '{p}' cannot be overwritten.  It is being used by database '{user.Name}'.") { Next = new TErr(3156, $"File '{lg}' cannot be restored to '{p}'. Use WITH MOVE to identify a valid location for the file.") });
		}
		if (old != null && !replace)
			throw Abort(W, old.Name.Equals(src, Fn.OIC)
				? new TErr(3159, $"The tail of the log for the database \"{name}\" has not been backed up. Use BACKUP LOG WITH NORECOVERY to backup the log if it contains work you do not want to lose. Use the WITH REPLACE or WITH STOPAT clause of the RESTORE statement to just overwrite the contents of the log.")
				: new TErr(3154, $"The backup set holds a backup of a database other than the existing '{name}' database."));
		// Only this session's use of the database blocks the restore; other sessions connected to
		// it do not, whereas SQL Server needs exclusive access and fails with error 3101.
		if (old != null && s.Cur == old)
			throw Abort(W, new TErr(3102, $"RESTORE cannot process database '{name}' because it is in use by this session. It is recommended that the master database be used when performing this operation."));
		var bytes = (byte[])set["Data"];
		// Progress is a timed wait of 20 steps of RestoreSeconds × 50 ms, at 5 percent each; with
		// RestoreSeconds 2 and STATS 10, each step takes 100 ms and a message comes every second
		// step. With RestoreSeconds 0 the wait is skipped and all the STATS messages are written
		// at once.
		int secs = Server.RestoreSeconds, last = 0;
		for (int k = 1; k <= 20 && secs > 0; k++)
		{
			if (s.Cancel) throw new TErr(3204, "The backup or restore was aborted.");
			Thread.Sleep(secs * 50);
			s.Pct = k * 5; s.EstMs = (20 - k) * secs * 50;
			if (stats > 0 && (int)s.Pct / stats > last) { last = (int)s.Pct / stats; info($"{last * stats} percent processed."); }
		}
		if (secs <= 0 && stats > 0) for (int p = stats; p <= 100; p += stats) info($"{p} percent processed.");
		lock (L)
		{
			var d = new Db { Id = old?.Id ?? Math.Max(4, dbs.Max(x => x.Id)) + 1, Name = old?.Name ?? name, File = FileFor(name), DataLogical = dl, LogLogical = ll, DataPhys = dp, LogPhys = lp, Created = DateTime.Now };
			if (old != null) Drop(old);
			foreach (var x in new[] { d.File, d.File + "-wal", d.File + "-shm" }) System.IO.File.Delete(x);
			System.IO.File.WriteAllBytes(d.File, bytes);
			dbs.Add(d); Save();
		}
		using (var c = OpenFile(Find("msdb").File))
		using (var cmd = c.CreateCommand())
		{
			// backup_set_id takes the set's position in the file, not an id from msdb's backupset
			// table as in SQL Server, and user_name is always sa.
			cmd.CommandText = "INSERT INTO restorehistory (restore_date, destination_database_name, user_name, backup_set_id, restore_type, [replace], [recovery], device_count) VALUES ($d, $n, 'sa', $b, 'D', $r, 1, 1)";
			cmd.Parameters.AddWithValue("$d", DateTime.Now.ToString(Fn.DtFmt, IC));
			cmd.Parameters.AddWithValue("$n", name); cmd.Parameters.AddWithValue("$b", Convert.ToInt64(set["Position"]));
			cmd.Parameters.AddWithValue("$r", replace ? 1 : 0);
			cmd.ExecuteNonQuery();
		}
		return Math.Max(1, bytes.Length / 8192);
	}
}
