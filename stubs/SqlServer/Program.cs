// Stand-in for SQL Server written for this project: start-up (data folder, databases made from the
// T-SQL scripts, sample backups) and the TCP listener on 127.0.0.1:1433.
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text.RegularExpressions;

namespace SqlStub;

static class Program
{
	static int Main(string[] args)
	{
		string proj = ProjectDir();
		string data = Environment.GetEnvironmentVariable("SQLSTUB_DATA");
		int port = int.TryParse(Environment.GetEnvironmentVariable("SQLSTUB_PORT"), out var pp) ? pp : 1433;
		for (int k = 0; k < args.Length; k++)
		{
			if (args[k] == "--data" && k + 1 < args.Length) data = args[++k];
			else if (args[k] == "--port" && k + 1 < args.Length) port = int.Parse(args[++k]);
			else { Console.Error.WriteLine("usage: dotnet run --project stubs/SqlServer [-- --data DIR] [--port N]"); return 2; }
		}
		Server.Password = Environment.GetEnvironmentVariable("SQLSTUB_SA_PASSWORD") ?? Server.Password;
		// Only mdy is taken from SQLSTUB_DATEFORMAT and any other value gives dmy, whereas SQL
		// Server also knows ymd, ydm, myd and dym.
		Server.DateFormat = Environment.GetEnvironmentVariable("SQLSTUB_DATEFORMAT") == "mdy" ? "mdy" : "dmy";
		Server.Trace = Environment.GetEnvironmentVariable("SQLSTUB_TRACE") == "1";
		Server.RestoreSeconds = int.TryParse(Environment.GetEnvironmentVariable("SQLSTUB_RESTORE_SECONDS"), out var rs) ? rs : 0;
		Catalog.Dir = Path.GetFullPath(data ?? Path.Combine(proj, "data"));
		Catalog.BackupDir = Path.Combine(Catalog.Dir, "backups");
		Directory.CreateDirectory(Catalog.BackupDir);
		Directory.CreateDirectory(Path.Combine(Catalog.Dir, "restored"));
		Catalog.Load();

		var vars = new Dictionary<string, string>
		{
			["DataDir"] = Catalog.Dir, ["BackupDir"] = Catalog.BackupDir, ["RestoreDir"] = Path.Combine(Catalog.Dir, "restored")
		};
		try
		{
			RunSql("msdb", @"IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'restorehistory')
				CREATE TABLE restorehistory (restore_history_id int IDENTITY(1,1) PRIMARY KEY, restore_date datetime, destination_database_name nvarchar(128),
				  user_name nvarchar(128), backup_set_id int, restore_type char(1), [replace] bit, [recovery] bit, [restart] bit, stop_at datetime,
				  device_count tinyint, stop_at_mark_name nvarchar(128), stop_before bit)", "msdb");
			if (Catalog.Find("dbcontrol") == null) RunScript(Path.Combine(proj, "..", "..", "DBControl.Infra", "database", "dbcontrol.sql"), vars);
			if (Catalog.Find("Oraculo") == null) RunScript(Path.Combine(proj, "oraculo.sql"), vars);
			if (Catalog.Find("Service") == null) RunScript(Path.Combine(proj, "service.sql"), vars);
			var svc = Catalog.Find("Service");
			string b1 = Path.Combine(Catalog.BackupDir, "Service.bak"), b2 = Path.Combine(Catalog.BackupDir, "Service_2sets.bak");
			if (svc != null && !File.Exists(b1))
				Catalog.Backup(svc, b1, true, "Service-Full Database Backup", "Backup completo da base Service", DateTime.Now.AddDays(-1));
			if (svc != null && !File.Exists(b2))
			{
				Catalog.Backup(svc, b2, true, "Service - backup semanal", "Primeiro conjunto (7 dias atrás)", DateTime.Now.AddDays(-7));
				Catalog.Backup(svc, b2, false, "Service - backup diário", "Segundo conjunto (ontem)", DateTime.Now.AddDays(-1));
			}
		}
		catch (TErr e)
		{
			Console.Error.WriteLine($"Start-up failed: Msg {e.Num}: {e.Message}");
			return 1;
		}

		// The listener binds to loopback only, so only local clients can connect, unlike a SQL
		// Server instance that listens on all addresses.
		var l = new TcpListener(IPAddress.Loopback, port);
		l.Start();
		Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{port} (login {Server.User} / {Server.Password})");
		Console.WriteLine($"Data folder:    {Catalog.Dir}");
		Console.WriteLine($"Backup folder:  {Catalog.BackupDir}");
		foreach (var f in Directory.GetFiles(Catalog.BackupDir, "*.bak").OrderBy(x => x)) Console.WriteLine($"  backup file:  {f}");
		Console.WriteLine($"Restore folder: {vars["RestoreDir"]}");
		Console.WriteLine("Databases:      " + string.Join(", ", Catalog.All().Select(d => d.Name)));
		while (true)
		{
			var c = l.AcceptTcpClient();
			new Thread(new Conn(c).Run) { IsBackground = true }.Start();
		}
	}

	static string ProjectDir()
	{
		var meta = typeof(Program).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().FirstOrDefault(a => a.Key == "ProjectDir")?.Value;
		if (meta != null && File.Exists(Path.Combine(meta, "SqlServer.csproj"))) return meta;
		for (var d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
			if (File.Exists(Path.Combine(d.FullName, "SqlServer.csproj"))) return d.FullName;
		return Directory.GetCurrentDirectory();
	}

	/// <summary>Runs a T-SQL script (batches separated by GO, $(Name) variables replaced) as sa on
	/// master; if it fails, databases it created are dropped again.</summary>
	static void RunScript(string file, Dictionary<string, string> vars)
	{
		var text = File.ReadAllText(file);
		foreach (var (k, v) in vars) text = text.Replace("$(" + k + ")", v);
		var before = Catalog.All().Select(d => d.Name).ToHashSet();
		try
		{
			int n = 0;
			RunSql("master", "", "");
			foreach (var batch in Regex.Split(text, @"^\s*GO\s*(?:--.*)?$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
			{
				n++;
				if (batch.Trim() == "") continue;
				try { RunSql(null, batch, Path.GetFileName(file)); }
				catch (TErr e) { throw new TErr(e.Num, $"{Path.GetFileName(file)}, batch {n}: {e.Message}"); }
			}
			Console.WriteLine($"Created from {Path.GetFullPath(file)}: " + string.Join(", ", Catalog.All().Select(d => d.Name).Where(x => !before.Contains(x))));
		}
		catch
		{
			foreach (var d in Catalog.All().Where(d => !before.Contains(d.Name))) Catalog.Drop(d);
			throw;
		}
	}

	static Session scriptSession;

	static void RunSql(string db, string sql, string what)
	{
		scriptSession ??= new Session { Spid = 1, Host = "startup", App = "stand-in start-up" };
		var s = scriptSession;
		if (db != null && (s.Cur == null || !Catalog.Current(s.Cur) || !s.Cur.Name.Equals(db, Fn.OIC)))
		{
			s.LoginDb = Catalog.Find(db);
			s.Open(s.LoginDb);
		}
		var r = new Resp(null, s);
		try { new Batch(s, r, sql, null).Run(); }
		catch (Microsoft.Data.Sqlite.SqliteException e) { throw Errors.Map(e); }
		if (r.FirstError != null) throw r.FirstError;
	}
}
