// Stand-in for SQL Server written for this project: runs a T-SQL batch statement by statement
// (variables, IF/BEGIN..END, transactions, DML, DDL, USE, EXEC, BACKUP/RESTORE, DBCC).
using Microsoft.Data.Sqlite;

namespace SqlStub;

/// <summary>
/// Interprets a T-SQL batch one statement at a time and rewrites each statement into SQLite SQL on
/// the session's connection. SQL Server compiles the whole batch before running any of it. Here, a
/// syntax error stops the batch only after the statements before it have already run.
/// </summary>
class Var { public string Type; public object Val; public Var(string t, object v) { Type = t; Val = v; } }
class ReturnEx : Exception { }
class CancelEx : Exception { }

partial class Batch
{
	readonly Session S; readonly Resp R; readonly Dictionary<string, Var> V;
	bool Dry;
	readonly Dictionary<string, string> pmap = new(StringComparer.OrdinalIgnoreCase);
	readonly Dictionary<string, (string, string)> need = new();

	public Batch(Session s, Resp r, string sql, Dictionary<string, Var> vars)
	{
		S = s; R = r; t = Lexer.Lex(sql); V = vars ?? new(StringComparer.OrdinalIgnoreCase);
		if (Server.Trace && r != null) Console.WriteLine($"[{s.Spid} {s.Cur?.Name}] {sql.Trim()}");
	}

	public void Run()
	{
		try { while (P.K != 'e') { if (S.Cancel) throw new CancelEx(); Stmt(true); } }
		catch (ReturnEx) { }
	}

	/// <summary>Declarations of sp_executesql's @params ("@a int, @b nvarchar(50) OUTPUT").</summary>
	public static Dictionary<string, Var> ParseDecl(Session s, string decl)
	{
		var d = new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase);
		if (string.IsNullOrWhiteSpace(decl)) return d;
		var b = new Batch(s, null, decl, null);
		while (b.P.K == 'v') { var n = b.P.S; b.i++; b.AW("AS"); d[n] = new Var(b.TypeSpec(), null); if (!b.AW("OUTPUT")) b.AW("OUT"); b.AO(","); }
		return d;
	}

	// ---------------- running SQLite ----------------
	void Prepare() { foreach (var (tn, (k, d)) in need) Catalog.Materialize(S, k, d, tn); need.Clear(); }

	SqliteCommand Cmd(string sql)
	{
		var c = S.C.CreateCommand(); c.CommandText = sql; c.CommandTimeout = 30;
		foreach (var (n, p) in pmap) c.Parameters.AddWithValue(p, V[n].Val ?? DBNull.Value);
		return c;
	}

	object Scalar(string sql) { Prepare(); using var c = Cmd(sql); var v = c.ExecuteScalar(); return v is DBNull ? null : v; }
	object Eval(E e) => Scalar("SELECT " + e.S);
	bool Truth(E c) => Scalar($"SELECT CASE WHEN {c.S} THEN 1 ELSE 0 END") is long l && l == 1;
	void X(string sql) { using var c = Cmd(sql); c.ExecuteNonQuery(); }

	void Stmt(bool run)
	{
		while (AO(";")) { }
		if (P.K == 'e') return;
		bool dry0 = Dry; Dry = !run;
		try
		{
			if (O("(")) { DoSelect(run); return; }
			if (P.K != 'i') throw Syn();
			switch (P.S.ToUpperInvariant())
			{
				case "SELECT": DoSelect(run); break;
				case "INSERT": DoDml(run, Insert(), 0xC3); break;
				case "UPDATE": DoDml(run, Update(), 0xC5); break;
				case "DELETE": DoDml(run, Delete(), 0xC4); break;
				case "DECLARE": Declare(run); break;
				case "SET": SetStmt(run); break;
				case "IF": If(run); break;
				case "BEGIN": Begin(run); break;
				case "COMMIT" or "ROLLBACK":
					{
						bool commit = W("COMMIT"); i++;
						if (!AW("TRAN") && !AW("TRANSACTION")) AW("WORK");
						if (IsAlias || P.K == 'v') i++;
						if (run) { if (commit) S.Commit(R); else S.Rollback(R); }
						break;
					}
				case "EXEC" or "EXECUTE": Exec(run); break;
				case "USE": { i++; var n = Id(); if (run) S.Use(n, R); break; }
				case "PRINT": { i++; var e = Expr(); if (run) R.Info(0, Fn.Str(Eval(e)) ?? ""); break; }
				case "RETURN": i++; if (!AtStmtEnd) Expr(); if (run) throw new ReturnEx(); break;
				case "WAITFOR":
					{
						i++; EW("DELAY"); var e = Expr();
						// Only WAITFOR DELAY is parsed. A delay string that TimeSpan cannot read
						// gives no wait and no error, whereas SQL Server rejects it and also
						// offers WAITFOR TIME.
						if (run && TimeSpan.TryParse(Fn.Str(Eval(e)), out var ts))
							for (var until = DateTime.Now + ts; DateTime.Now < until; Thread.Sleep(50)) if (S.Cancel) throw new CancelEx();
						break;
					}
				case "CREATE": Create(run); break;
				case "ALTER": Alter(run); break;
				case "DROP": Drop(run); break;
				case "TRUNCATE":
					{
						i++; EW("TABLE"); var tb = Tab(Dotted());
						if (run)
						{
							S.Hold(tb.Db);
							X($"DELETE FROM {tb.Sql}");
							try { X($"DELETE FROM {Qt(tb.Schema)}.sqlite_sequence WHERE name = {Lit(tb.Name)}"); } catch (SqliteException) { }
							R.Done(0, null);
						}
						break;
					}
				case "RESTORE": Restore(run); break;
				case "BACKUP": Backup(run); break;
				case "DBCC":
					{
						i++; Id();
						if (AO("(")) { int d = 1; while (d > 0 && P.K != 'e') { if (O("(")) d++; if (O(")")) d--; i++; } }
						if (AW("WITH")) { do Id(); while (AO(",")); }
						// Any DBCC command, whatever its arguments, only sends the completion
						// message, whereas SQL Server actually runs it, for example the checks of
						// CHECKDB.
						if (run) { R.Info(2528, "DBCC execution completed. If DBCC printed error messages, contact your system administrator."); R.Done(0, null); }
						break;
					}
				case "GO": i++; break;
				default: throw Syn();
			}
		}
		catch (SqliteException e) { throw Errors.Map(e); }
		finally { Dry = dry0; if (!run) need.Clear(); else S.Unhold(); }
	}

	// ---------------- queries ----------------
	void DoSelect(bool run)
	{
		var q = SelectStmt();
		if (!run) return;
		Prepare();
		if (q.Into != null)
		{
			var tb = Tab(q.Into);
			S.Hold(tb.Db);
			X($"CREATE TABLE {tb.Sql} AS {q.Sql}");
			var n = Scalar($"SELECT count(*) FROM {tb.Sql}");
			S.RowCount = (long)n; R.Done(0xC1, (long)n);
			return;
		}
		using var c = Cmd(q.Sql);
		if (q.Assign != null)
		{
			using var rd = c.ExecuteReader();
			object[] last = null;
			while (rd.Read()) { last = new object[rd.FieldCount]; rd.GetValues(last); }
			if (last != null) for (int k = 0; k < q.Assign.Count; k++) Set(q.Assign[k], last[k]);
			return;
		}
		using var r = c.ExecuteReader();
		var (names, types, rows) = ReadAll(r, q);
		S.RowCount = rows.Count;
		R.Rows(names, types, rows);
	}

	void Set(string n, object v) { var x = V[n]; x.Val = Fn.Conv(x.Type, v is DBNull ? null : v, 0, S.DateFormat); }

	static (List<string>, List<string>, List<object[]>) ReadAll(SqliteDataReader rd, Q q)
	{
		int n = rd.FieldCount;
		var names = new List<string>(); var decl = new string[n];
		for (int k = 0; k < n; k++)
		{
			names.Add(rd.GetName(k));
			string dt = null; try { dt = rd.GetDataTypeName(k); } catch { }
			decl[k] = dt is null or "" or "INTEGER" or "REAL" or "TEXT" or "BLOB" ? null : dt.ToLowerInvariant();
		}
		bool useQ = q != null && !q.Star && q.Names.Count == n;
		if (useQ) for (int k = 0; k < n; k++) if (q.Names[k] != null) names[k] = q.Names[k];
		var rows = new List<object[]>();
		while (rd.Read()) { var r = new object[n]; rd.GetValues(r); rows.Add(r); }
		var types = new List<string>();
		for (int k = 0; k < n; k++) types.Add(Types.Pick(decl[k] ?? (useQ ? q.Hints[k] : null), rows, k));
		return (names, types, rows);
	}

	// ---------------- DML ----------------
	class Dml { public string Sql, Target, Norm; public bool Insert, Ident; public Db Db; }

	static bool NeedsNorm(string type) { var b = Fn.BaseType(type); return Fn.IsDate(b) || b == "bit" || Fn.IsInt(b); }

	void DoDml(bool run, Dml d, int curcmd)
	{
		if (!run) return;
		Prepare();
		S.Hold(d.Db);
		S.X("SAVEPOINT stmt");
		try
		{
			long before = d.Insert ? Convert.ToInt64(Scalar($"SELECT ifnull(max(rowid),0) FROM {d.Target}") ?? 0L) : 0;
			long n;
			using (var c = Cmd(d.Sql)) n = c.ExecuteNonQuery();
			if (d.Insert && n > 0)
			{
				if (d.Norm != null) X($"UPDATE {d.Target} SET {d.Norm} WHERE rowid > {before}");
				if (d.Ident) S.Identity = (long)Scalar("SELECT last_insert_rowid()");
			}
			S.X("RELEASE stmt");
			S.RowCount = n;
			R.Done(curcmd, S.NoCount ? null : n);
		}
		catch
		{
			try { S.X("ROLLBACK TO stmt"); S.X("RELEASE stmt"); } catch (SqliteException) { }
			throw;
		}
	}

	List<Catalog.ColInfo> Info(TabRef tb, List<string> p)
	{
		if (Dry) return null;
		var l = S.Cols(tb.Schema, tb.Name);
		if (l.Count == 0) throw new TErr(208, $"Invalid object name '{string.Join(".", p)}'.");
		return l;
	}

	Dml Insert()
	{
		i++; AW("INTO");
		var p = Dotted(); var tb = Tab(p);
		List<string> cols = null;
		if (O("(") && !Wk(1, "SELECT") && !Wk(1, "WITH")) { i++; cols = new(); do cols.Add(Dotted()[^1]); while (AO(",")); EO(")"); }
		string src;
		if (AW("VALUES"))
		{
			var rows = new List<string>();
			do { EO("("); var l = new List<string>(); do l.Add(Expr().S); while (AO(",")); EO(")"); rows.Add("(" + string.Join(",", l) + ")"); } while (AO(","));
			src = "VALUES " + string.Join(",", rows);
		}
		else if (AW("DEFAULT")) { EW("VALUES"); src = "DEFAULT VALUES"; }
		else if (W("SELECT") || W("WITH") || O("(")) src = SelectStmt().Sql;
		else throw Syn();
		var info = Info(tb, p);
		if (cols == null && info != null && src != "DEFAULT VALUES") cols = info.Where(c => !c.Ident).Select(c => c.Name).ToList();
		string norm = null;
		if (info != null && cols != null)
		{
			foreach (var c in cols) if (!info.Any(x => x.Name.Equals(c, OIC))) throw new TErr(207, $"Invalid column name '{c}'.");
			var ns = info.Where(x => !x.Ident && NeedsNorm(x.Type) && cols.Contains(x.Name, StringComparer.OrdinalIgnoreCase))
				.Select(x => $"{Qt(x.Name)} = tconv('{x.Type}',{Qt(x.Name)},NULL,2)").ToList();
			if (ns.Count > 0) norm = string.Join(", ", ns);
		}
		return new Dml
		{
			Sql = $"INSERT INTO {tb.Sql}" + (cols != null ? $" ({string.Join(",", cols.Select(Qt))})" : "") + " " + src,
			Target = tb.Sql, Norm = norm, Insert = true, Ident = info?.Any(c => c.Ident) ?? false, Db = tb.Db
		};
	}

	Dml Update()
	{
		i++;
		var p = Dotted(); var tb = Tab(p);
		EW("SET");
		var info = Info(tb, p);
		var sets = new List<string>();
		do
		{
			var cn = Dotted()[^1];
			var op = P.S; if (!(op is "=" or "+=" or "-=" or "*=" or "/=")) throw Syn(); i++;
			var e = Expr(); string v = e.S;
			if (op == "+=") v = $"tadd({Qt(cn)},{v})"; else if (op != "=") v = $"({Qt(cn)} {op[0]} {v})";
			var ci = info?.FirstOrDefault(c => c.Name.Equals(cn, OIC));
			if (info != null && ci == null) throw new TErr(207, $"Invalid column name '{cn}'.");
			if (ci != null && NeedsNorm(ci.Type)) v = $"tconv('{ci.Type}',{v},NULL,2)";
			sets.Add($"{Qt(cn)} = {v}");
		} while (AO(","));
		// UPDATE ... FROM, which SQL Server supports, is rejected here.
		if (W("FROM")) throw TErr.Unsup("UPDATE ... FROM");
		string where = AW("WHERE") ? " WHERE " + Expr().S : "";
		return new Dml { Sql = $"UPDATE {tb.Sql} SET {string.Join(", ", sets)}{where}", Target = tb.Sql, Db = tb.Db };
	}

	Dml Delete()
	{
		i++; AW("FROM");
		var p = Dotted();
		if (AW("FROM"))
		{
			aliases.Clear();
			var from = FromList();
			string where = AW("WHERE") ? " WHERE " + Expr().S : "";
			var tr = aliases.TryGetValue(p[^1], out var ts) ? null : Tab(p);
			var target = ts ?? tr.Sql;
			return new Dml { Sql = $"DELETE FROM {target} WHERE rowid IN (SELECT {Qt(p[^1])}.rowid FROM {from}{where})", Target = target, Db = tr?.Db ?? S.Cur };
		}
		var tb = Tab(p);
		string w = AW("WHERE") ? " WHERE " + Expr().S : "";
		return new Dml { Sql = $"DELETE FROM {tb.Sql}{w}", Target = tb.Sql, Db = tb.Db };
	}

	// ---------------- variables and control flow ----------------
	void Declare(bool run)
	{
		i++;
		do
		{
			if (P.K != 'v') throw Syn();
			var n = P.S; i++; AW("AS");
			// SQL Server supports table and cursor variables; this stub rejects both.
			if (W("TABLE") || W("CURSOR")) throw new TErr(50000, "Table variables and cursors are not supported by the SQL Server stand-in.");
			var ty = TypeSpec();
			V[n] = new Var(ty, null);
			if (AO("=")) { var e = Expr(); if (run) Set(n, Eval(e)); }
		} while (AO(","));
	}

	void SetStmt(bool run)
	{
		i++;
		if (P.K == 'v')
		{
			var n = P.S; i++;
			if (!V.ContainsKey(n)) throw new TErr(137, $"Must declare the scalar variable \"{n}\".");
			var op = P.S; if (!(op is "=" or "+=" or "-=" or "*=" or "/=")) throw Syn(); i++;
			var e = Expr();
			if (run)
			{
				var v = Eval(e);
				if (op == "+=") v = Fn.Add(V[n].Val, v, S.DateFormat);
				else if (op != "=") v = Scalar($"SELECT $a {op[0]} $b".Replace("$a", Lit(Fn.Str(V[n].Val))).Replace("$b", Lit(Fn.Str(v))));
				Set(n, v);
			}
			return;
		}
		var opt = Id().ToUpperInvariant();
		bool On() { if (AW("ON")) return true; if (AW("OFF")) return false; throw Syn(); }
		switch (opt)
		{
			case "NOCOUNT": { var on = On(); if (run) S.NoCount = on; return; }
			// Parsed and ignored: explicit identity values are always accepted here, where SQL
			// Server raises an error unless IDENTITY_INSERT is ON for that table.
			case "IDENTITY_INSERT": Dotted(); On(); return;
			// Only two orders are kept: dym and ydm become dmy, and ymd and myd become mdy,
			// whereas SQL Server keeps each of its six orders.
			case "DATEFORMAT": { var f = P.K == 'v' ? Fn.Str(V[P.S].Val) : P.S; i++; if (run) S.DateFormat = f.ToLowerInvariant() is "dmy" or "dym" or "ydm" ? "dmy" : "mdy"; return; }
			case "LANGUAGE": { var l = P.S; i++; if (run) S.DateFormat = l.StartsWith("us", OIC) || l.StartsWith("english", OIC) ? "mdy" : "dmy"; return; }
			case "TRANSACTION": while (P.K == 'i' && !StmtKw.Contains(P.S)) i++; return;
			default:
				while (AO(",")) Id();
				if (AO("-")) { }
				if (W("ON") || W("OFF") || P.K is 'n' or 's' or 'v' || (P.K == 'i' && !StmtKw.Contains(P.S))) i++;
				return;
		}
	}

	void If(bool run)
	{
		i++;
		var c = Expr();
		bool cond = run && Truth(c);
		Stmt(run && cond);
		int save = i;
		while (AO(";")) { }
		if (AW("ELSE")) Stmt(run && !cond); else i = save;
	}

	void Begin(bool run)
	{
		i++;
		if (W("TRAN") || W("TRANSACTION") || W("DISTRIBUTED"))
		{
			AW("DISTRIBUTED"); i++;
			if (IsAlias || P.K == 'v') i++;
			if (W("WITH") && Wk(1, "MARK")) { i += 2; if (P.K == 's') i++; }
			if (run) S.Begin(R);
			return;
		}
		while (!W("END")) { if (P.K == 'e') throw Syn(); Stmt(run); while (AO(";")) { } }
		i++;
	}

	void Exec(bool run)
	{
		i++;
		if (AO("("))
		{
			var e = Expr(); EO(")");
			if (run) Nested(Fn.Str(Eval(e)), null);
			return;
		}
		if (P.K == 'v' && Ok(1, "=")) i += 2;
		var name = Dotted()[^1];
		var args = new List<(string, E)>();
		if (!AtStmtEnd)
			do
			{
				string an = null;
				if (P.K == 'v' && Ok(1, "=")) { an = P.S; i += 2; }
				args.Add((an, Expr())); if (!AW("OUTPUT")) AW("OUT");
			} while (AO(","));
		if (!run) return;
		// Only sp_executesql runs; any other procedure, even one SQL Server provides, gives error
		// 2812.
		if (!name.Equals("sp_executesql", OIC)) throw new TErr(2812, $"Could not find stored procedure '{name}'.");
		if (args.Count == 0) throw new TErr(201, "Procedure or function 'sp_executesql' expects parameter '@statement', which was not supplied.");
		var sql = Fn.Str(Eval(args[0].Item2));
		var vars = ParseDecl(S, args.Count > 1 ? Fn.Str(Eval(args[1].Item2)) : null);
		var order = vars.Keys.ToList();
		for (int k = 2; k < args.Count; k++)
		{
			var pn = args[k].Item1 ?? (k - 2 < order.Count ? order[k - 2] : null);
			if (pn == null || !vars.TryGetValue(pn, out var v)) throw new TErr(8145, $"{args[k].Item1} is not a parameter for procedure sp_executesql.");
			v.Val = Fn.Conv(v.Type, Eval(args[k].Item2), 0, S.DateFormat);
		}
		// OUTPUT parameters set inside the nested batch stay in vars and never reach the caller's
		// variables, whereas SQL Server returns them.
		Nested(sql, vars);
	}

	void Nested(string sql, Dictionary<string, Var> vars)
	{
		var saved = S.Cur;
		try { new Batch(S, R, sql ?? "", vars).Run(); }
		finally { if (S.Cur != saved && Catalog.Current(saved) && S.TranCount == 0) S.Use(saved.Name, R); }
	}

	// ---------------- DDL ----------------
	void SkipToStmtEnd()
	{
		int d = 0;
		while (P.K != 'e' && !(d == 0 && (O(";") || (P.K == 'i' && StmtKw.Contains(P.S)))))
		{
			if (O("(")) d++; else if (O(")")) d--;
			i++;
		}
	}

	void SkipDef()
	{
		int d = 0;
		while (P.K != 'e' && !(d == 0 && (O(",") || O(")")))) { if (O("(")) d++; else if (O(")")) d--; i++; }
	}

	string ColList()
	{
		EO("("); var l = new List<string>();
		do { l.Add(Qt(Id())); if (!AW("ASC")) AW("DESC"); } while (AO(","));
		EO(")");
		return string.Join(",", l);
	}

	string ColDef(out bool ident, out long seed, out bool pk)
	{
		var cn = Id(); var ty = TypeSpec().Replace("(max)", "(2147483647)"); if (ty == "sysname") ty = "nvarchar(128)";
		bool notnull = false; string def = null; ident = pk = false; seed = 1;
		while (!O(",") && !O(")") && !AtStmtEnd)
		{
			// The seed is kept but the increment is skipped, so identities here always grow by
			// one, whereas SQL Server uses the declared increment.
			if (AW("IDENTITY")) { ident = true; if (AO("(")) { seed = long.Parse(P.S); i++; EO(","); i++; EO(")"); } }
			else if (AW("NOT")) { if (AW("FOR")) EW("REPLICATION"); else { EW("NULL"); notnull = true; } }
			else if (AW("NULL") || AW("ROWGUIDCOL") || AW("SPARSE")) { }
			else if (AW("PRIMARY")) { EW("KEY"); if (!AW("CLUSTERED")) AW("NONCLUSTERED"); pk = true; }
			else if (AW("UNIQUE")) { if (!AW("CLUSTERED")) AW("NONCLUSTERED"); }
			else if (AW("DEFAULT")) def = Un().S;
			else if (AW("CONSTRAINT") || AW("COLLATE")) Id();
			else if (W("REFERENCES") || W("CHECK") || W("FOREIGN")) { i++; SkipDef(); }
			else throw Syn();
		}
		// An identity column becomes the table's primary key, so its values must be unique;
		// IDENTITY alone adds no key in SQL Server.
		if (ident) return $"{Qt(cn)} INTEGER PRIMARY KEY AUTOINCREMENT";
		return $"{Qt(cn)} {ty}{(Fn.IsChar(Fn.BaseType(ty)) ? " COLLATE TCI" : "")}{(notnull ? " NOT NULL" : "")}{(def != null ? $" DEFAULT ({def})" : "")}";
	}

	void Create(bool run)
	{
		i++;
		if (AW("TABLE"))
		{
			var tb = Tab(Dotted());
			EO("(");
			var defs = new List<string>(); string pk = null, identCol = null; long seed = 1;
			do
			{
				if (O(")")) break;
				if (AW("CONSTRAINT")) Id();
				if (AW("PRIMARY")) { EW("KEY"); if (!AW("CLUSTERED")) AW("NONCLUSTERED"); pk = ColList(); if (AW("WITH")) SkipDef(); if (AW("ON")) Id(); continue; }
				if (AW("UNIQUE")) { if (!AW("CLUSTERED")) AW("NONCLUSTERED"); defs.Add("UNIQUE (" + ColList() + ")"); if (AW("WITH")) SkipDef(); if (AW("ON")) Id(); continue; }
				// FOREIGN KEY and CHECK constraints are skipped and never enforced, unlike in SQL
				// Server.
				if (W("FOREIGN") || W("CHECK")) { SkipDef(); continue; }
				int at = i;
				var def = ColDef(out bool ident, out long sd, out bool colpk);
				if (ident) { identCol = t[at].S; seed = sd; }
				else if (colpk) pk = Qt(t[at].S);
				defs.Add(def);
			} while (AO(","));
			EO(")");
			while (AW("ON") || AW("TEXTIMAGE_ON")) Id();
			if (AW("WITH")) SkipDef();
			if (pk != null && (identCol == null || pk != Qt(identCol))) defs.Add("PRIMARY KEY (" + pk + ")");
			if (!run) return;
			S.Hold(tb.Db);
			X($"CREATE TABLE {tb.Sql} ({string.Join(", ", defs)})");
			if (identCol != null && seed > 1) X($"INSERT INTO {Qt(tb.Schema)}.sqlite_sequence(name, seq) VALUES ({Lit(tb.Name)}, {seed - 1})");
			R.Done(0, null);
			return;
		}
		if (AW("DATABASE"))
		{
			var n = Id(); string dl = null, dp = null, ll = null, lp = null, x1 = null, x2 = null;
			if (AW("ON")) { AW("PRIMARY"); FileSpec(ref dl, ref dp); while (AO(",")) FileSpec(ref x1, ref x2); }
			if (AW("LOG")) { EW("ON"); FileSpec(ref ll, ref lp); while (AO(",")) FileSpec(ref x1, ref x2); }
			if (AW("COLLATE")) Id();
			if (AW("WITH")) SkipToStmtEnd();
			if (run) { Catalog.Create(n, dl, ll, dp, lp); R.Done(0, null); }
			return;
		}
		// Indexes and statistics are parsed and dropped, so a UNIQUE INDEX enforces nothing here,
		// unlike in SQL Server.
		if (W("UNIQUE") || W("CLUSTERED") || W("NONCLUSTERED") || W("INDEX") || W("STATISTICS")) { SkipToStmtEnd(); return; }
		throw TErr.Unsup($"CREATE {P.S}");
	}

	void FileSpec(ref string logical, ref string phys)
	{
		EO("(");
		do
		{
			var k = Id().ToUpperInvariant(); EO("=");
			var v = P.S; i++;
			if (P.K == 'i' && (Ok(1, ",") || Ok(1, ")"))) i++;
			if (k == "NAME") logical = v; else if (k == "FILENAME") phys = v;
		} while (AO(","));
		EO(")");
	}

	void Alter(bool run)
	{
		i++;
		if (AW("TABLE"))
		{
			var tb = Tab(Dotted());
			if (AW("ADD"))
			{
				do
				{
					AW("COLUMN");
					if (W("CONSTRAINT") || W("PRIMARY") || W("FOREIGN") || W("UNIQUE") || W("CHECK") || W("DEFAULT")) { SkipToStmtEnd(); return; }
					var def = ColDef(out _, out _, out _);
					if (run) S.Hold(tb.Db);
					// A NOT NULL column added without a default becomes nullable here; SQL Server
					// refuses it on a table with rows.
					if (run) X($"ALTER TABLE {tb.Sql} ADD COLUMN {def.Replace(" NOT NULL", def.Contains(" DEFAULT (") ? " NOT NULL" : "")}");
				} while (AO(","));
			}
			else if (AW("DROP") && AW("COLUMN")) { do { var cn = Id(); if (run) X($"ALTER TABLE {tb.Sql} DROP COLUMN {Qt(cn)}"); } while (AO(",")); }
			else SkipToStmtEnd();
			if (run) R.Done(0, null);
			return;
		}
		if (!AW("DATABASE")) throw TErr.Unsup($"ALTER {P.S}");
		var n = AW("CURRENT") ? S.Cur.Name : Id();
		var d = run ? Catalog.Find(n) ?? throw new TErr(5011, $"User does not have permission to alter database '{n}', the database does not exist, or the database is not in a state that allows access checks.") : null;
		if (AW("SET"))
		{
			bool kill = false;
			do
			{
				var opt = Id().ToUpperInvariant();
				if (opt == "RECOVERY") { var m = Id().ToUpperInvariant(); if (run) d.Recovery = m; }
				else if (opt is "SINGLE_USER" or "MULTI_USER" or "RESTRICTED_USER") { if (run) d.Access = opt; kill = opt != "MULTI_USER"; }
				else if (AO("=")) i++;
				else if (W("ON") || W("OFF") || (P.K == 'i' && !StmtKw.Contains(P.S) && !W("WITH"))) i++;
			} while (AO(","));
			bool immediate = false;
			if (AW("WITH")) { if (AW("ROLLBACK")) { if (AW("AFTER")) { i++; AW("SECONDS"); } else immediate = AW("IMMEDIATE"); } else AW("NO_WAIT"); }
			if (run)
			{
				Catalog.Changed();
				if (kill && immediate)
					foreach (var o in Server.Sessions.Values.Where(o => o != S && o.Cur == d)) o.Kill();
				R.Done(0, null);
			}
			return;
		}
		SkipToStmtEnd();
	}

	void Drop(bool run)
	{
		i++;
		bool table = AW("TABLE"), db = !table && AW("DATABASE");
		if (!table && !db) { SkipToStmtEnd(); return; }
		bool ie = false;
		if (W("IF") && Wk(1, "EXISTS")) { i += 2; ie = true; }
		do
		{
			if (table) { var tb = Tab(Dotted()); if (run) S.Hold(tb.Db); if (run) X($"DROP TABLE {(ie ? "IF EXISTS " : "")}{tb.Sql}"); continue; }
			var n = Id();
			if (!run) continue;
			var d = Catalog.Find(n);
			if (d == null) { if (ie) continue; throw new TErr(3701, $"Cannot drop the database '{n}', because it does not exist or you do not have permission."); }
			if (d.Id <= 4) throw new TErr(3708, $"Cannot drop the database '{d.Name}' because it is a system database.");
			if (S.Cur == d || Server.Sessions.Values.Any(o => o != S && o.Cur == d))
				throw new TErr(3702, $"Cannot drop database \"{d.Name}\" because it is currently in use.");
			S.Detach(d);
			Catalog.Drop(d);
		} while (AO(","));
		if (run) R.Done(0, null);
	}

	// ---------------- BACKUP / RESTORE ----------------
	int Opts(Action<string> flag, Dictionary<string, string> moves, ref E fileE, ref E nameE, ref E descE)
	{
		int stats = 0;
		if (!AW("WITH")) return 0;
		do
		{
			var o = Id().ToUpperInvariant();
			switch (o)
			{
				case "FILE": EO("="); fileE = Expr(); break;
				case "MOVE": { var a = Expr(); EW("TO"); var b = Expr(); if (!Dry) moves[Fn.Str(Eval(a))] = Fn.Str(Eval(b)); break; }
				case "STATS": stats = 10; if (AO("=")) { var e = Expr(); if (!Dry) stats = (int)Fn.ToD(Eval(e)); } break;
				case "NAME": EO("="); nameE = Expr(); break;
				case "DESCRIPTION": EO("="); descE = Expr(); break;
				default: flag(o); if (AO("=")) Expr(); else if (o == "COMPRESSION" && O("(")) SkipDef(); break;
			}
		} while (AO(","));
		return stats;
	}

	List<E> Devices()
	{
		var l = new List<E>();
		do { Id(); EO("="); l.Add(Expr()); } while (AO(","));
		return l;
	}

	void Restore(bool run)
	{
		i++;
		var kind = Id().ToUpperInvariant();
		string dbn = null;
		if (kind is "DATABASE" or "LOG") dbn = P.K == 'v' ? Fn.Str(run ? Eval(Expr()) : null) : Id();
		List<E> dev = null;
		if (AW("FROM")) dev = Devices();
		var moves = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		E fileE = null, nameE = null, descE = null; bool replace = false;
		int stats = Opts(o => { if (o == "REPLACE") replace = true; }, moves, ref fileE, ref nameE, ref descE);
		if (!run) return;
		if (dev == null) throw new TErr(3013, "RESTORE DATABASE is terminating abnormally.");
		string path = Fn.Str(Eval(dev[0]));
		int file = fileE != null ? (int)Fn.ToD(Eval(fileE)) : 0;
		Prepare();
		switch (kind)
		{
			case "HEADERONLY": Send(Catalog.HeaderOnly(path, file)); break;
			case "FILELISTONLY": Send(Catalog.FileListOnly(path, file)); break;
			case "VERIFYONLY": Catalog.VerifyOnly(path, file); R.Info(3262, $"The backup set on file {Math.Max(1, file)} is valid."); R.Done(0, null); break;
			case "DATABASE":
				{
					var target = Catalog.Find(dbn);
					if (target != null && Server.Sessions.Values.Any(o => o != S && o.Cur == target))
						throw new TErr(3101, "Exclusive access could not be obtained because the database is in use.") { Next = new TErr(3013, "RESTORE DATABASE is terminating abnormally.") };
					if (target != null) S.Detach(target);
					S.Cmd = "RESTORE DATABASE";
					var sw = System.Diagnostics.Stopwatch.StartNew();
					var pages = Catalog.Restore(S, dbn, path, Math.Max(1, file), moves, replace, stats, m => { R.Info(3211, m); R.Done(0, null); R.Flush(); });
					var d = Catalog.Find(dbn);
					R.Info(4035, $"Processed {pages} pages for database '{d.Name}', file '{d.DataLogical}' on file {Math.Max(1, file)}.");
					R.Info(4035, $"Processed 2 pages for database '{d.Name}', file '{d.LogLogical}' on file {Math.Max(1, file)}.");
					double sec = Math.Max(0.001, sw.Elapsed.TotalSeconds);
					R.Info(3014, $"RESTORE DATABASE successfully processed {pages + 2} pages in {sec:0.000} seconds ({(pages + 2) * 8 / 1024.0 / sec:0.000} MB/sec).".Replace(',', '.'));
					R.Done(0, null);
					break;
				}
			default: throw TErr.Unsup($"RESTORE {kind}");
		}
	}

	void Send(Rs rs) { Resp.Norm(rs.Rows); R.Rows(rs.Names, rs.Types.Select((t, k) => Types.Pick(t, rs.Rows, k)).ToList(), rs.Rows); }

	void Backup(bool run)
	{
		i++;
		var kind = Id().ToUpperInvariant();
		var dbn = Id();
		EW("TO");
		var dev = Devices();
		var moves = new Dictionary<string, string>();
		E fileE = null, nameE = null, descE = null; bool init = false;
		Opts(o => { if (o is "INIT" or "FORMAT") init = true; }, moves, ref fileE, ref nameE, ref descE);
		if (!run) return;
		var d = Catalog.Find(dbn) ?? throw TErr.NoDb(dbn);
		var path = Fn.Str(Eval(dev[0]));
		S.Cmd = "BACKUP DATABASE";
		var sw = System.Diagnostics.Stopwatch.StartNew();
		// BACKUP LOG writes nothing and reports 0 pages, whereas SQL Server backs up the log.
		long pages = kind == "LOG" ? 0 : Catalog.Backup(d, path, init, nameE != null ? Fn.Str(Eval(nameE)) : null, descE != null ? Fn.Str(Eval(descE)) : null);
		R.Info(4035, $"Processed {pages} pages for database '{d.Name}', file '{d.DataLogical}' on file 1.");
		double sec = Math.Max(0.001, sw.Elapsed.TotalSeconds);
		R.Info(3014, $"BACKUP {kind} successfully processed {pages} pages in {sec:0.000} seconds ({pages * 8 / 1024.0 / sec:0.000} MB/sec).".Replace(',', '.'));
		R.Done(0, null);
	}
}

static class Errors
{
	/// <summary>SQLite's message as the SQL Server error the program would see.</summary>
	public static TErr Map(SqliteException e)
	{
		var m = e.Message;
		if (TErr.Last != null && m.Contains(TErr.Last.Message)) return TErr.Last;
		var p = m.IndexOf('\''); if (m.StartsWith("SQLite Error") && p > 0) m = m.Substring(p + 1).TrimEnd('.', '\'');
		string T(string pre) => m.Substring(m.IndexOf(pre) + pre.Length).Split(" - ")[0].Trim().Trim('"');
		if (m.Contains("no such table:")) return new TErr(208, $"Invalid object name '{T("no such table:").Replace("main.", "")}'.");
		if (m.Contains("no such column:")) return new TErr(207, $"Invalid column name '{T("no such column:").Split('.').Last()}'.");
		// Any SQLite UNIQUE failure, even one from a UNIQUE constraint, is reported as a PRIMARY
		// KEY violation, without the constraint name or the duplicate value that SQL Server's
		// message gives.
		if (m.Contains("UNIQUE constraint failed")) return new TErr(2627, $"Violation of PRIMARY KEY constraint. Cannot insert duplicate key in object 'dbo.{T("failed:").Split('.')[0]}'.", 14);
		if (m.Contains("NOT NULL constraint failed")) { var x = T("failed:").Split('.'); return new TErr(515, $"Cannot insert the value NULL into column '{x.Last()}', table '{x[0]}'; column does not allow nulls. INSERT fails."); }
		if (m.Contains("duplicate column name")) return new TErr(2705, $"Column names in each table must be unique. Column name '{T("duplicate column name:")}' in table is specified more than once.");
		if (m.Contains("values were supplied") || m.Contains("columns but")) return new TErr(213, "Column name or number of supplied values does not match table definition.");
		if (m.Contains("already exists")) return new TErr(2714, "There is already an object with that name in the database: " + m);
		if (m.Contains("locked") || m.Contains("busy")) return new TErr(1222, "Lock request time out period exceeded.");
		if (m.Contains("syntax error")) return new TErr(102, "Incorrect syntax: " + m);
		return new TErr(m.Contains("interrupted") ? 3617 : 50000, m.Contains("interrupted") ? "Operation cancelled by user." : m);
	}
}
