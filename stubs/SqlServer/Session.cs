// Stand-in for SQL Server written for this project: one client session (its SQLite connection to
// the current database, attached databases, transaction, settings) and the server-wide state.
using System.Collections.Concurrent;
using System.Globalization;
using Microsoft.Data.Sqlite;

namespace SqlStub;

static class Server
{
	public static readonly ConcurrentDictionary<int, Session> Sessions = new();
	public static string User = "sa", Password = "DbControl#Local1", DateFormat = "dmy", Name = Environment.MachineName;
	public static int RestoreSeconds;
	public static bool Trace;
	public const string Version = "Microsoft SQL Server 2019 (RTM) - 15.0.2000.5 (X64) (SQL Server stand-in over SQLite for DBControl)";
	static int spid = 50;
	public static int NextSpid() => Interlocked.Increment(ref spid);
}

class Session
{
	public int Spid;
	public string Login = "sa", Host = "", App = "", Pid = "";
	public DateTime LoginTime = DateTime.Now, LastBatch = DateTime.Now, ReqStart = DateTime.Now;
	public Db Cur, LoginDb;
	public SqliteConnection C;
	readonly Dictionary<string, Db> att = new(StringComparer.OrdinalIgnoreCase);
	public int TranCount; public long TxId; static long txSeq;
	public string DateFormat = Server.DateFormat; public bool NoCount;
	public volatile string Cmd; public double Pct; public long EstMs;
	public long RowCount; public long? Identity; public int LastError;
	public volatile bool Cancel;
	public int AttnSeq, AttnAcked;
	public Action OnKill;

	public void Open(Db d)
	{
		C?.Dispose(); att.Clear();
		C = new SqliteConnection($"Data Source={d.File};Pooling=False");
		C.Open();
		Fn.Register(C, this);
		X("PRAGMA busy_timeout=5000");
		Cur = d;
	}

	public void X(string sql) { using var c = C.CreateCommand(); c.CommandText = sql; c.ExecuteNonQuery(); }

	readonly HashSet<Db> held = new();
	public void Hold(Db d)
	{
		if (d == null || held.Contains(d)) return;
		// Each transaction takes a gate for the whole database and gives up after 30 seconds with
		// error 1222, while SQL Server locks rows or pages and by default waits without limit.
		if (!d.Gate.Wait(30000)) throw new TErr(1222, "Lock request time out period exceeded.");
		held.Add(d);
	}
	public void Unhold(bool always = false) { if (TranCount > 0 && !always) return; foreach (var d in held) d.Gate.Release(); held.Clear(); }

	public void Attach(Db d)
	{
		if (att.TryGetValue(d.Name, out var a) && a == d) return;
		if (a != null) Detach(a);
		try { X($"ATTACH DATABASE {Batch.Lit(d.File)} AS {Batch.Qt(d.Name)}"); }
		catch (SqliteException e) { throw new TErr(50000, $"The SQL Server stand-in could not open database '{d.Name}' here: {e.Message}"); }
		att[d.Name] = d;
	}

	public void Detach(Db d)
	{
		if (!att.ContainsKey(d.Name)) return;
		try { X($"DETACH DATABASE {Batch.Qt(d.Name)}"); } catch (SqliteException) { }
		att.Remove(d.Name);
	}

	/// <summary>At each request: follows databases that were dropped, restored or renamed.</summary>
	public void Refresh(Resp r)
	{
		if (!Catalog.Current(Cur))
		{
			var old = Cur.Name;
			var d = Catalog.Find(Cur.Name) ?? Catalog.Find("master");
			TranCount = 0; Unhold(true); Open(d);
			if (d.Name != old) r.EnvDb(d.Name, old);
		}
		foreach (var a in att.Values.ToList()) if (!Catalog.Current(a)) Detach(a);
	}

	public void Use(string name, Resp r)
	{
		var d = Catalog.Find(name) ?? throw TErr.NoDb(name);
		var old = Cur.Name;
		if (d != Cur)
		{
			// SQL Server allows USE inside an open transaction. This stub refuses it because Open
			// disposes the session's single SQLite connection and opens another file, which would
			// lose the transaction.
			if (TranCount > 0) throw new TErr(50000, "The SQL Server stand-in cannot change the database inside a transaction.");
			Open(d);
		}
		r.EnvDb(d.Name, old);
		r.Info(5701, $"Changed database context to '{d.Name}'.");
	}

	public List<Catalog.ColInfo> Cols(string schema, string table) => Catalog.Columns(C, schema, table);

	public void Begin(Resp r)
	{
		if (TranCount > 0) { TranCount++; return; }
		Hold(Cur);
		try { X("BEGIN IMMEDIATE"); } catch { Unhold(true); throw; }
		TranCount = 1;
		TxId = Interlocked.Increment(ref txSeq);
		r.EnvTx(8, TxId, 0);
	}

	public void Commit(Resp r)
	{
		if (TranCount == 0) throw new TErr(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
		if (--TranCount > 0) return;
		try { X("COMMIT"); } finally { Unhold(); }
		r.EnvTx(9, 0, TxId); TxId = 0;
	}

	public void Rollback(Resp r)
	{
		if (TranCount == 0) throw new TErr(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
		TranCount = 0;
		try { X("ROLLBACK"); } catch (SqliteException) { }
		Unhold();
		r.EnvTx(10, 0, TxId); TxId = 0;
	}

	/// <summary>sp_reset_connection: a pooled connection is handed to a new user.</summary>
	public void Reset(Resp r)
	{
		if (TranCount > 0) { try { X("ROLLBACK"); } catch (SqliteException) { } TranCount = 0; TxId = 0; }
		Unhold(true);
		var d = Catalog.Find(LoginDb.Name) ?? Catalog.Find("master");
		if (d != Cur) { var old = Cur.Name; Open(d); r.EnvDb(d.Name, old); }
		DateFormat = Server.DateFormat; NoCount = false; Identity = null; LastError = 0;
	}

	public void Kill() { Server.Sessions.TryRemove(Spid, out _); Cancel = true; try { SQLitePCL.raw.sqlite3_interrupt(C.Handle); } catch { } OnKill?.Invoke(); }
}

/// <summary>Picks the T-SQL type reported for a result column: the declared type when the values
/// fit it, else the hint from the query, else one inferred from the values.</summary>
static class Types
{
	static readonly System.Text.RegularExpressions.Regex Stored = new(@"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}\.\d{3}$");

	public static string Pick(string t, List<object[]> rows, int k)
	{
		string b = t == null ? null : Fn.BaseType(t);
		if (b != null)
		{
			// All character types and time are reported as nvarchar, and smalldatetime, datetime2
			// and datetimeoffset as datetime, where SQL Server reports the declared type.
			b = b switch
			{
				"integer" => "int", "varchar" or "char" or "nchar" or "text" or "ntext" or "sysname" or "xml" or "time" => "nvarchar",
				"numeric" or "money" or "smallmoney" => "decimal", "smalldatetime" or "datetime2" or "datetimeoffset" => "datetime",
				"binary" or "image" or "timestamp" or "rowversion" => "varbinary", _ => b
			};
			if (!(b is "int" or "bigint" or "smallint" or "tinyint" or "bit" or "float" or "real" or "decimal" or "datetime" or "date" or "uniqueidentifier" or "nvarchar" or "varbinary"))
				b = null;
		}
		if (b != null && rows.All(r => Fits(b, r[k]))) return b;
		if (b is "int" or "smallint" or "tinyint" && rows.All(r => r[k] is DBNull || r[k] is long)) return "bigint";
		var vals = rows.Select(r => r[k]).Where(v => v is not DBNull).ToList();
		if (vals.Count == 0) return b ?? "int";
		if (vals.All(v => v is long)) return vals.All(v => Fits("int", v)) ? "int" : "bigint";
		if (vals.All(v => v is long || v is double)) return "float";
		if (vals.All(v => v is string s && Stored.IsMatch(s))) return "datetime";
		if (vals.All(v => v is byte[])) return "varbinary";
		return "nvarchar";
	}

	static bool Fits(string b, object v)
	{
		if (v is DBNull) return true;
		return b switch
		{
			"int" => v is long l && l >= int.MinValue && l <= int.MaxValue,
			"smallint" => v is long l2 && l2 >= short.MinValue && l2 <= short.MaxValue,
			"tinyint" => v is long l3 && l3 >= 0 && l3 <= 255,
			"bigint" or "bit" => v is long,
			"float" or "real" or "decimal" => v is long || v is double,
			"datetime" or "date" => v is string s && Fn.TryDate(s, "dmy", 0, false, out _),
			"uniqueidentifier" => v is string g && Guid.TryParse(g, out _),
			"varbinary" => v is byte[],
			_ => v is not byte[]
		};
	}

	public static string S(object v) => v switch { string s => s, double d => d.ToString("R", CultureInfo.InvariantCulture), _ => Fn.Str(v) };
}
