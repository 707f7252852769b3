// Stand-in for SQL Server written for this project: the T-SQL lexer and the translation of
// T-SQL expressions, queries and table names into SQLite SQL.
using System.Text;

namespace SqlStub;

/// <summary>Token. K: i ident, q [quoted] ident, v @variable, n number, x 0xhex, s 'string', o operator, e end.</summary>
class Tok { public char K; public string S; public override string ToString() => S; }

/// <summary>An translated expression: SQLite text S and a T-SQL type hint T (may be null).</summary>
class E { public string S, T; public bool Col; public E(string s, string t = null) { S = s; T = t; } }

/// <summary>A translated query with per-column hints and names (null = keep SQLite's name).</summary>
class Q { public string Sql; public List<string> Hints = new(), Names = new(); public List<string> Assign; public List<string> Into; public bool Star; }

static class Lexer
{
	public static List<Tok> Lex(string s)
	{
		var r = new List<Tok>();
		int i = 0, n = s.Length;
		void Add(char k, string v) => r.Add(new Tok { K = k, S = v });
		while (i < n)
		{
			char c = s[i];
			if (char.IsWhiteSpace(c)) { i++; continue; }
			if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; continue; }
			if (c == '/' && i + 1 < n && s[i + 1] == '*')
			{
				int depth = 0;
				while (i < n)
				{
					if (s[i] == '/' && i + 1 < n && s[i + 1] == '*') { depth++; i += 2; }
					else if (s[i] == '*' && i + 1 < n && s[i + 1] == '/') { i += 2; if (--depth == 0) break; }
					else i++;
				}
				continue;
			}
			if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\''))
			{
				if (c != '\'') i++;
				var sb = new StringBuilder(); i++;
				while (true)
				{
					if (i >= n) throw new TErr(105, "Unclosed quotation mark after the character string '" + sb + "'.");
					if (s[i] == '\'') { if (i + 1 < n && s[i + 1] == '\'') { sb.Append('\''); i += 2; continue; } i++; break; }
					sb.Append(s[i++]);
				}
				Add('s', sb.ToString()); continue;
			}
			if (c == '[' || c == '"')
			{
				char end = c == '[' ? ']' : '"';
				var sb = new StringBuilder(); i++;
				while (true)
				{
					if (i >= n) throw new TErr(105, "Unclosed quotation mark after the character string '" + sb + "'.");
					if (s[i] == end) { if (i + 1 < n && s[i + 1] == end) { sb.Append(end); i += 2; continue; } i++; break; }
					sb.Append(s[i++]);
				}
				Add('q', sb.ToString()); continue;
			}
			if (c == '0' && i + 1 < n && (s[i + 1] == 'x' || s[i + 1] == 'X'))
			{
				int st = i; i += 2;
				while (i < n && Uri.IsHexDigit(s[i])) i++;
				Add('x', s.Substring(st, i - st)); continue;
			}
			if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
			{
				int st = i;
				while (i < n && char.IsDigit(s[i])) i++;
				if (i < n && s[i] == '.') { i++; while (i < n && char.IsDigit(s[i])) i++; }
				if (i < n && (s[i] == 'e' || s[i] == 'E') && i + 1 < n && (char.IsDigit(s[i + 1]) || ((s[i + 1] == '-' || s[i + 1] == '+') && i + 2 < n && char.IsDigit(s[i + 2]))))
				{ i += 2; while (i < n && char.IsDigit(s[i])) i++; }
				Add('n', s.Substring(st, i - st)); continue;
			}
			if (c == '@' || char.IsLetter(c) || c == '_' || c == '#')
			{
				int st = i; i++;
				while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] is '_' or '#' or '$' or '@')) i++;
				var w = s.Substring(st, i - st);
				Add(c == '@' ? 'v' : 'i', w); continue;
			}
			if (i + 1 < n)
			{
				var two = s.Substring(i, 2);
				if (two is "<=" or ">=" or "<>" or "!=" or "!<" or "!>" or "+=" or "-=" or "*=" or "/=" or "||") { Add('o', two); i += 2; continue; }
			}
			Add('o', c.ToString()); i++;
		}
		Add('e', "");
		return r;
	}
}

partial class Batch
{
	List<Tok> t; int i;
	const StringComparison OIC = Fn.OIC;

	static readonly HashSet<string> Res = new(StringComparer.OrdinalIgnoreCase)
	{
		"FROM","WHERE","GROUP","ORDER","HAVING","UNION","EXCEPT","INTERSECT","INTO","ON","JOIN","INNER","LEFT","RIGHT","FULL","OUTER",
		"CROSS","SELECT","INSERT","UPDATE","DELETE","SET","IF","ELSE","BEGIN","END","DECLARE","EXEC","EXECUTE","USE","WHILE","RETURN",
		"PRINT","OPTION","FOR","WITH","AND","OR","NOT","AS","IS","NULL","LIKE","IN","BETWEEN","CASE","WHEN","THEN","COLLATE","VALUES",
		"CREATE","DROP","ALTER","TRUNCATE","RESTORE","BACKUP","DBCC","COMMIT","ROLLBACK","GO","APPLY","WAITFOR",
		"GOTO","DISTINCT","TOP","OUTPUT","SAVE","ESCAPE","OVER","BY","ASC","DESC","MERGE","PIVOT","UNPIVOT","OFFSET"
	};

	static readonly HashSet<string> StmtKw = new(StringComparer.OrdinalIgnoreCase)
	{
		"SELECT","INSERT","UPDATE","DELETE","DECLARE","SET","IF","ELSE","BEGIN","END","EXEC","EXECUTE","USE","WHILE","RETURN","PRINT",
		"CREATE","DROP","ALTER","TRUNCATE","RESTORE","BACKUP","DBCC","COMMIT","ROLLBACK","GO","WAITFOR"
	};

	Tok P => t[i];
	Tok Nx(int k = 1) => t[Math.Min(i + k, t.Count - 1)];
	bool W(string w) => P.K == 'i' && P.S.Equals(w, OIC);
	bool Wk(int k, string w) { var x = Nx(k); return x.K == 'i' && x.S.Equals(w, OIC); }
	bool O(string o) => P.K == 'o' && P.S == o;
	bool Ok(int k, string o) { var x = Nx(k); return x.K == 'o' && x.S == o; }
	bool AW(string w) { if (!W(w)) return false; i++; return true; }
	bool AO(string o) { if (!O(o)) return false; i++; return true; }
	void EW(string w) { if (!AW(w)) throw Syn(); }
	void EO(string o) { if (!AO(o)) throw Syn(); }
	TErr Syn() => new(102, P.K == 'e' ? "Incorrect syntax near the end of the batch." : $"Incorrect syntax near '{P.S}'.");
	bool IsAlias => P.K == 'q' || (P.K == 'i' && !Res.Contains(P.S));
	bool AtStmtEnd => P.K == 'e' || O(";") || (P.K == 'i' && StmtKw.Contains(P.S));
	string Id() { if (P.K == 'q' || P.K == 'i') return t[i++].S; throw Syn(); }
	public static string Qt(string n) => "\"" + n.Replace("\"", "\"\"") + "\"";
	public static string Lit(string s) => s == null ? "NULL" : "'" + s.Replace("'", "''") + "'";
	static bool Num(E e) => e.T != null && Fn.IsNum(Fn.BaseType(e.T));

	// ---------------- expressions ----------------
	E Expr() => Or();
	E Or() { var a = And(); while (AW("OR")) { var b = And(); a = new E($"({a.S} OR {b.S})", "bit"); } return a; }
	// Terms with conversions go last, as SQL Server's plans usually test plain predicates first.
	E And()
	{
		var first = Not();
		if (!W("AND")) return first;
		var l = new List<string> { first.S };
		while (AW("AND")) l.Add(Not().S);
		return new E("(" + string.Join(" AND ", l.OrderBy(x => x.Contains("tconv(") || x.Contains("tdatediff(") ? 1 : 0)) + ")", "bit");
	}
	E Not() { if (AW("NOT")) { var a = Not(); return new E($"(NOT {a.S})", "bit"); } return Cmp(); }

	E Cmp()
	{
		var a = Add();
		while (true)
		{
			if (P.K == 'o' && P.S is "=" or "<>" or "!=" or "<" or ">" or "<=" or ">=" or "!<" or "!>")
			{
				var op = P.S switch { "!=" => "<>", "!<" => ">=", "!>" => "<=", _ => P.S }; i++;
				var b = Add();
				a = new E(Num(a) && Num(b) ? $"({a.S} {op} {b.S})" : $"(tcmp({a.S},{b.S}) {op} 0)", "bit");
				continue;
			}
			bool not = false;
			if (W("NOT") && (Wk(1, "LIKE") || Wk(1, "IN") || Wk(1, "BETWEEN"))) { not = true; i++; }
			string n = not ? "NOT " : "";
			if (AW("LIKE"))
			{
				var b = Add(); string esc = AW("ESCAPE") ? "," + Add().S : "";
				a = new E($"({n}tlike({a.S},{b.S}{esc}))", "bit"); continue;
			}
			if (AW("IN"))
			{
				EO("(");
				if (W("SELECT") || W("WITH")) { var q = SelectStmt(); EO(")"); a = new E($"({a.S} {n}IN ({q.Sql}))", "bit"); continue; }
				var l = new List<string>(); do l.Add(Expr().S); while (AO(","));
				EO(")"); a = new E($"({n}tin({a.S},{string.Join(",", l)}))", "bit"); continue;
			}
			if (AW("BETWEEN"))
			{
				var lo = Add(); EW("AND"); var hi = Add();
				a = new E($"({n}(tcmp({a.S},{lo.S}) >= 0 AND tcmp({a.S},{hi.S}) <= 0))", "bit"); continue;
			}
			if (W("IS") && (Wk(1, "NULL") || Wk(1, "NOT"))) { i++; bool nn = AW("NOT"); EW("NULL"); a = new E($"({a.S} IS {(nn ? "NOT " : "")}NULL)", "bit"); continue; }
			return a;
		}
	}

	E Add()
	{
		var a = Mul();
		while (P.K == 'o' && P.S is "+" or "-" or "&" or "|" or "^" or "||")
		{
			var op = P.S; i++; var b = Mul();
			if (op == "+") a = Num(a) && Num(b) ? new E($"({a.S} + {b.S})", a.T) : new E($"tadd({a.S},{b.S})", a.T == "varchar" || b.T == "varchar" || (a.T ?? "").Contains("char") || (b.T ?? "").Contains("char") ? "nvarchar" : null);
			else if (op == "||") a = new E($"({a.S} || {b.S})", "nvarchar");
			else a = new E($"({a.S} {op} {b.S})", a.T);
		}
		return a;
	}

	E Mul()
	{
		var a = Un();
		while (P.K == 'o' && P.S is "*" or "/" or "%") { var op = P.S; i++; var b = Un(); a = new E($"({a.S} {op} {b.S})", a.T ?? b.T); }
		return a;
	}

	E Un()
	{
		if (AO("-")) { var a = Un(); return new E($"(-{a.S})", a.T); }
		if (AO("+")) return Un();
		if (AO("~")) { var a = Un(); return new E($"(~{a.S})", a.T); }
		var e = Prim();
		while (AW("COLLATE")) Id();
		return e;
	}

	E Prim()
	{
		var k = P;
		switch (k.K)
		{
			// Every string literal, with or without an N prefix, is typed varchar in this stub,
			// unlike SQL Server, where an N prefix gives nvarchar.
			case 's': i++; return new E(Lit(k.S), "varchar");
			// A literal with a decimal point but no exponent is typed float here, unlike SQL
			// Server, which types it as numeric.
			case 'n': i++; return new E(k.S, k.S.IndexOfAny(new[] { '.', 'e', 'E' }) >= 0 ? "float" : "int");
			case 'x': i++; { var h = k.S.Substring(2); return new E("X'" + (h.Length % 2 == 1 ? "0" : "") + h + "'", "varbinary"); }
			case 'v': i++; return Var(k.S);
			case 'o' when k.S == "(":
				i++;
				if (W("SELECT") || W("WITH")) { var q = SelectStmt(); EO(")"); return new E("(" + q.Sql + ")", q.Hints.Count > 0 ? q.Hints[0] : null); }
				{ var e = Expr(); EO(")"); return new E("(" + e.S + ")", e.T); }
			case 'i' or 'q':
				if (k.K == 'i')
					switch (k.S.ToUpperInvariant())
					{
						case "NULL": i++; return new E("NULL");
						case "CASE": return Case();
						case "EXISTS": { i++; EO("("); var q = SelectStmt(); EO(")"); return new E($"EXISTS ({q.Sql})", "bit"); }
						case "CURRENT_TIMESTAMP": i++; return new E("tnow()", "datetime");
						// SYSTEM_USER and SESSION_USER give a fixed 'sa' here, unlike SQL Server,
						// where they name the current login or database user.
						case "SYSTEM_USER" or "SESSION_USER": i++; return new E("'sa'", "nvarchar");
						// CURRENT_USER is fixed to 'dbo' here, while SQL Server returns the
						// current database user.
						case "CURRENT_USER": i++; return new E("'dbo'", "nvarchar");
					}
				if (k.K == 'i' && Ok(1, "(")) return Func();
				return ColRef();
		}
		throw Syn();
	}

	E Var(string n)
	{
		// Only six @@ functions are known here; others, such as @@SERVERNAME, raise error 137,
		// though SQL Server defines them.
		if (n.StartsWith("@@"))
			return n.ToUpperInvariant() switch
			{
				"@@ROWCOUNT" => new E(S.RowCount.ToString(), "int"),
				"@@IDENTITY" => new E(S.Identity?.ToString() ?? "NULL", "numeric"),
				"@@TRANCOUNT" => new E(S.TranCount.ToString(), "int"),
				"@@SPID" => new E(S.Spid.ToString(), "smallint"),
				"@@ERROR" => new E(S.LastError.ToString(), "int"),
				"@@VERSION" => new E(Lit(Server.Version), "nvarchar"),
				_ => throw new TErr(137, $"Must declare the scalar variable \"{n}\".")
			};
		if (!V.TryGetValue(n, out var v)) throw new TErr(137, $"Must declare the scalar variable \"{n}\".");
		if (!pmap.TryGetValue(n, out var p)) pmap[n] = p = "$v" + pmap.Count;
		return new E(p, v.Type);
	}

	E ColRef()
	{
		var parts = new List<string> { Id() };
		while (O(".") && !Ok(1, "*")) { i++; parts.Add(O(".") ? "" : Id()); }
		if (parts.Count > 2) parts = parts.GetRange(parts.Count - 2, 2);
		return new E(string.Join(".", parts.Select(Qt))) { Col = true };
	}

	string TypeSpec()
	{
		var n = Id().ToLowerInvariant();
		if (n == "double" && AW("PRECISION")) n = "float";
		if (AO("("))
		{
			var a = P.S.ToLowerInvariant(); i++;
			string b = null;
			if (AO(",")) { b = P.S; i++; }
			EO(")");
			n += "(" + a + (b != null ? "," + b : "") + ")";
		}
		return n;
	}

	E Case()
	{
		i++;
		E op = W("WHEN") ? null : Expr(), first = null;
		var sb = new StringBuilder("CASE");
		while (AW("WHEN"))
		{
			var c = Expr(); EW("THEN"); var v = Expr();
			sb.Append(op != null ? $" WHEN tcmp({op.S},{c.S}) = 0 THEN {v.S}" : $" WHEN {c.S} THEN {v.S}");
			first ??= v.S == "NULL" ? null : v;
		}
		if (AW("ELSE")) { var v = Expr(); sb.Append(" ELSE ").Append(v.S); first ??= v; }
		EW("END");
		return new E(sb.Append(" END").ToString(), first?.T);
	}

	E Func()
	{
		string n = P.S.ToUpperInvariant(); i++; EO("(");
		E r;
		switch (n)
		{
			case "CONVERT" or "TRY_CONVERT":
				{
					var ty = TypeSpec(); EO(","); var x = Expr(); string st = AO(",") ? Expr().S : "NULL"; EO(")");
					r = new E($"tconv('{ty}',{x.S},{st}{(n[0] == 'T' ? ",1" : "")})", ty); break;
				}
			case "CAST" or "TRY_CAST":
				{
					var x = Expr(); EW("AS"); var ty = TypeSpec(); EO(")");
					r = new E($"tconv('{ty}',{x.S},NULL{(n[0] == 'T' ? ",1" : "")})", ty); break;
				}
			case "DATEDIFF" or "DATEDIFF_BIG" or "DATEADD":
				{
					var pt = Id(); EO(","); var a = Expr(); EO(","); var b = Expr(); EO(")");
					r = n == "DATEADD" ? new E($"tdateadd('{pt}',{a.S},{b.S})", "datetime") : new E($"tdatediff('{pt}',{a.S},{b.S})", "int"); break;
				}
			// DATENAME is mapped like DATEPART and gives an int here, unlike SQL Server, where it
			// returns a string such as a month name.
			case "DATEPART" or "DATENAME": { var pt = Id(); EO(","); var a = Expr(); EO(")"); r = new E($"tdatepart('{pt}',{a.S})", "int"); break; }
			case "COUNT" or "COUNT_BIG":
				{
					string inner;
					if (AO("*")) inner = "*";
					else { bool d = AW("DISTINCT"); AW("ALL"); inner = (d ? "DISTINCT " : "") + Expr().S; }
					EO(")"); r = new E($"count({inner})", n == "COUNT" ? "int" : "bigint"); break;
				}
			default:
				{
					var a = new List<E>(); bool dist = false;
					if (!O(")")) { dist = AW("DISTINCT"); AW("ALL"); do a.Add(Expr()); while (AO(",")); }
					EO(")");
					string A(int k) => k < a.Count ? a[k].S : "NULL";
					string T0 = a.Count > 0 ? a[0].T : null, all = string.Join(",", a.Select(x => x.S)), low = n.ToLowerInvariant();
					// SUSER_NAME, SUSER_SNAME and USER_NAME ignore their argument and give fixed
					// names, and IDENT_CURRENT ignores its table and gives the session's last
					// identity, whereas SQL Server looks up the given login, user or table.
					r = n switch
					{
						"ISNULL" => new E($"ifnull({A(0)},{A(1)})", T0 ?? (a.Count > 1 ? a[1].T : null)),
						"COALESCE" or "NULLIF" => new E($"{low}({all})", T0),
						"GETDATE" or "SYSDATETIME" => new E("tnow()", "datetime"),
						"GETUTCDATE" or "SYSUTCDATETIME" => new E("tnowutc()", "datetime"),
						"LEN" => new E($"tlen({A(0)})", "int"),
						"DATALENGTH" => new E($"tdatalen({A(0)})", "int"),
						"SUBSTRING" => new E($"substr({A(0)},{A(1)},{A(2)})", "nvarchar"),
						"LEFT" => new E($"substr({A(0)},1,{A(1)})", "nvarchar"),
						"RIGHT" => new E($"tright({A(0)},{A(1)})", "nvarchar"),
						"LTRIM" or "RTRIM" or "TRIM" => new E($"{low}({A(0)})", "nvarchar"),
						"UPPER" => new E($"tupper({A(0)})", "nvarchar"),
						"LOWER" => new E($"tlower({A(0)})", "nvarchar"),
						"REPLACE" => new E($"treplace({all})", "nvarchar"),
						"REPLICATE" => new E($"trepl({all})", "nvarchar"),
						"SPACE" => new E($"trepl(' ',{A(0)})", "nvarchar"),
						"CHARINDEX" => new E($"tcharindex({all})", "int"),
						"CONCAT" => new E($"tconcat({all})", "nvarchar"),
						"YEAR" or "MONTH" or "DAY" => new E($"tdatepart('{low}',{A(0)})", "int"),
						"DB_NAME" => new E(a.Count == 0 ? Lit(S.Cur.Name) : $"tdbname({A(0)})", "nvarchar"),
						"DB_ID" => new E(a.Count == 0 ? S.Cur.Id.ToString() : $"tdbid({A(0)})", "int"),
						"ISNUMERIC" => new E($"tisnum({A(0)})", "int"),
						"NEWID" => new E("tnewid()", "uniqueidentifier"),
						"FLOOR" => new E($"tfloor({A(0)})", T0),
						"CEILING" => new E($"tceil({A(0)})", T0),
						"ABS" or "ROUND" or "SIGN" => new E($"{low}({all})", T0),
						"SUSER_NAME" or "SUSER_SNAME" => new E("'sa'", "nvarchar"),
						"USER_NAME" => new E("'dbo'", "nvarchar"),
						"HOST_NAME" => new E(Lit(S.Host), "nvarchar"),
						"APP_NAME" => new E(Lit(S.App), "nvarchar"),
						"SCOPE_IDENTITY" or "IDENT_CURRENT" => new E(S.Identity?.ToString() ?? "NULL", "numeric"),
						"IIF" => new E($"CASE WHEN {A(0)} THEN {A(1)} ELSE {A(2)} END", a.Count > 1 ? a[1].T : null),
						"ROW_NUMBER" or "RANK" or "DENSE_RANK" or "NTILE" => new E($"{low}({all})", "bigint"),
						"SUM" or "AVG" or "MIN" or "MAX" => new E($"{low}({(dist ? "DISTINCT " : "")}{all})", n is "MIN" or "MAX" ? T0 : null),
						_ => new E($"{low}({all})")
					};
					break;
				}
		}
		if (AW("OVER"))
		{
			EO("(");
			var o = "";
			if (AW("PARTITION")) { EW("BY"); var l = new List<string>(); do l.Add(Expr().S); while (AO(",")); o = "PARTITION BY " + string.Join(", ", l); }
			if (AW("ORDER")) { EW("BY"); o += " ORDER BY " + OrderList(); }
			EO(")");
			r = new E($"{r.S} OVER ({o.Trim()})", r.T);
		}
		return r;
	}

	string OrderList()
	{
		var l = new List<string>();
		do { var e = Expr(); l.Add(e.S + (AW("DESC") ? " DESC" : AW("ASC") ? "" : "")); } while (AO(","));
		return string.Join(", ", l);
	}

	// ---------------- queries ----------------
	Dictionary<string, string> aliases = new(StringComparer.OrdinalIgnoreCase);

	Q SelectStmt()
	{
		var q = new Q(); var sb = new StringBuilder();
		string limit = null;
		bool paren = AO("(");
		Core(q, sb, ref limit);
		if (paren) EO(")");
		while (W("UNION") || W("EXCEPT") || W("INTERSECT"))
		{
			var op = P.S.ToUpperInvariant(); i++;
			if (AW("ALL")) op += " ALL";
			sb.Append(' ').Append(op).Append(' ');
			string dummy = null;
			bool p2 = AO("(");
			Core(null, sb, ref dummy);
			if (p2) EO(")");
		}
		if (AW("ORDER")) { EW("BY"); sb.Append(" ORDER BY ").Append(OrderList()); }
		// The first block's TOP becomes a LIMIT on the whole compound query, and a TOP in a later
		// UNION branch is dropped, while in SQL Server each TOP limits its own query block.
		if (limit != null) sb.Append(" LIMIT ").Append(limit);
		// Query hints in OPTION(...) are skipped without effect, unlike SQL Server, which applies
		// them.
		if (AW("OPTION")) { EO("("); int d = 1; while (d > 0 && P.K != 'e') { if (O("(")) d++; if (O(")")) d--; i++; } }
		q.Sql = sb.ToString();
		return q;
	}

	bool StarRef(out string qual)
	{
		qual = null; int k = i;
		while (t[k].K is 'i' or 'q' && t[k + 1].K == 'o' && t[k + 1].S == ".")
		{
			if (t[k + 2].K == 'o' && t[k + 2].S == "*") { qual = t[k].S; i = k + 3; return true; }
			k += 2;
		}
		return false;
	}

	void Core(Q q, StringBuilder sb, ref string limit)
	{
		EW("SELECT"); sb.Append("SELECT ");
		if (AW("DISTINCT")) sb.Append("DISTINCT "); else AW("ALL");
		if (AW("TOP"))
		{
			string lim;
			if (AO("(")) { lim = Expr().S; EO(")"); } else { lim = P.S; i++; }
			// PERCENT and WITH TIES are accepted but ignored, so TOP 10 PERCENT returns ten rows
			// here, unlike SQL Server, which returns ten percent of the rows and, with WITH TIES,
			// rows tied on the last ORDER BY value.
			AW("PERCENT"); if (W("WITH") && Wk(1, "TIES")) i += 2;
			limit ??= lim;
		}
		var items = new List<string>();
		do
		{
			if (AO("*")) { items.Add("*"); if (q != null) q.Star = true; continue; }
			if (StarRef(out var qual)) { items.Add(Qt(qual) + ".*"); if (q != null) q.Star = true; continue; }
			if (P.K == 'v' && !P.S.StartsWith("@@") && Ok(1, "="))
			{
				var vn = P.S; i += 2;
				if (!V.ContainsKey(vn)) throw new TErr(137, $"Must declare the scalar variable \"{vn}\".");
				var ev = Expr(); items.Add(ev.S);
				if (q != null) (q.Assign ??= new()).Add(vn);
				continue;
			}
			string alias = null; E e;
			if ((P.K == 'i' || P.K == 'q') && Ok(1, "=") && !Res.Contains(P.S)) { alias = P.S; i += 2; e = Expr(); }
			else
			{
				e = Expr();
				if (AW("AS")) { alias = P.S; i++; }
				else if (IsAlias || P.K == 's') { alias = P.S; i++; }
			}
			items.Add(alias != null ? $"{e.S} AS {Qt(alias)}" : e.S);
			if (q != null) { q.Hints.Add(e.T); q.Names.Add(alias ?? (e.Col ? null : "")); }
		} while (AO(","));
		if (q?.Assign != null && q.Assign.Count != items.Count)
			throw new TErr(141, "A SELECT statement that assigns a value to a variable must not be combined with data-retrieval operations.");
		sb.Append(string.Join(", ", items));
		if (AW("INTO")) { var into = Dotted(); if (q != null) q.Into = into; }
		if (AW("FROM")) sb.Append(" FROM ").Append(FromList());
		if (AW("WHERE")) sb.Append(" WHERE ").Append(Expr().S);
		if (AW("GROUP")) { EW("BY"); var l = new List<string>(); do l.Add(Expr().S); while (AO(",")); sb.Append(" GROUP BY ").Append(string.Join(", ", l)); }
		if (AW("HAVING")) sb.Append(" HAVING ").Append(Expr().S);
	}

	string FromList()
	{
		var sb = new StringBuilder(TableSrc());
		while (true)
		{
			if (AO(",")) { sb.Append(", ").Append(TableSrc()); continue; }
			// CROSS APPLY and OUTER APPLY raise an unsupported error in this stub, though SQL
			// Server supports both.
			string j = null;
			if (AW("INNER")) j = "JOIN";
			else if (W("LEFT") || W("RIGHT") || W("FULL")) { j = P.S.ToUpperInvariant() + " JOIN"; i++; AW("OUTER"); }
			else if (W("CROSS") && Wk(1, "JOIN")) { i++; j = "CROSS JOIN"; }
			else if (W("JOIN")) j = "JOIN";
			else if ((W("CROSS") || W("OUTER")) && Wk(1, "APPLY")) throw TErr.Unsup("APPLY");
			if (j == null) break;
			EW("JOIN");
			sb.Append(' ').Append(j).Append(' ').Append(TableSrc());
			if (AW("ON")) sb.Append(" ON ").Append(Expr().S);
		}
		return sb.ToString();
	}

	string TableSrc()
	{
		string s, tabSql = null, name = null;
		if (AO("("))
		{
			if (W("SELECT") || W("WITH")) s = "(" + SelectStmt().Sql + ")";
			else s = "(" + FromList() + ")";
			EO(")");
		}
		else
		{
			var p = Dotted(); name = p[^1];
			s = tabSql = Tab(p).Sql;
		}
		string alias = null;
		if (AW("AS")) alias = Id();
		else if (IsAlias) alias = Id();
		if (alias != null) s += " AS " + Qt(alias);
		if (tabSql != null) aliases[alias ?? name] = tabSql;
		// Table hints in WITH(...) are skipped, unlike SQL Server, which applies them, for
		// instance to locking.
		if (W("WITH") && Ok(1, "(")) { i += 2; int d = 1; while (d > 0 && P.K != 'e') { if (O("(")) d++; if (O(")")) d--; i++; } }
		return s;
	}

	List<string> Dotted()
	{
		var p = new List<string> { Id() };
		while (O(".")) { i++; if (O(".")) { p.Add(""); continue; } p.Add(Id()); }
		return p;
	}

	public record TabRef(string Sql, Db Db, string Name, string Schema);

	/// <summary>Resolves [db].[schema].name: system views become temp tables filled before the
	/// statement runs, another database is attached under its own name, #t is a temp table.</summary>
	TabRef Tab(List<string> p)
	{
		string name = p[^1], sch = p.Count > 1 ? p[^2] : "", dbn = p.Count > 2 ? p[^3] : "";
		string low = name.ToLowerInvariant(), sl = sch.ToLowerInvariant(), key = null;
		// sys.objects is served from the same source as sys.tables here, while in SQL Server it
		// lists objects of every type, not only tables.
		if (sl == "sys")
			key = low switch
			{
				"databases" or "sysdatabases" => "databases", "master_files" => "master_files", "database_files" => "database_files",
				"dm_exec_requests" => "dm_exec_requests", "sysprocesses" => "sysprocesses", "tables" or "objects" => "tables", _ => null
			};
		else if (sl == "information_schema") key = low switch { "columns" => "is_columns", "tables" => "is_tables", _ => null };
		else if ((sl == "" || sl == "dbo") && low is "sysprocesses" or "sysdatabases") key = low == "sysprocesses" ? "sysprocesses" : "databases";
		if (key == null && sl is "sys" or "information_schema") throw new TErr(208, $"Invalid object name '{string.Join(".", p)}'.");
		if (key != null)
		{
			bool perDb = key is "database_files" or "tables" or "is_columns" or "is_tables";
			string d = !perDb ? "" : dbn == "" ? S.Cur.Name : Catalog.Find(dbn)?.Name ?? (Dry ? dbn : throw TErr.NoDb(dbn));
			string tn = "$" + key + (perDb ? "$" + d.ToLowerInvariant() : "");
			need[tn] = (key, d);
			return new TabRef($"temp.{Qt(tn)}", null, tn, "temp");
		}
		if (name.StartsWith("#")) return new TabRef($"temp.{Qt(name)}", null, name, "temp");
		var db = dbn == "" ? S.Cur : Catalog.Find(dbn) ?? (Dry ? S.Cur : throw TErr.NoDb(dbn));
		if (db == S.Cur) return new TabRef($"main.{Qt(name)}", db, name, "main");
		if (!Dry) S.Attach(db);
		return new TabRef($"{Qt(db.Name)}.{Qt(name)}", db, name, db.Name);
	}
}
