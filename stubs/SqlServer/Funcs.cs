// Stand-in for SQL Server written for this project: the T-SQL functions, conversions, comparisons
// and the case-insensitive collation that the translated SQL calls inside SQLite.
using System.Collections.Concurrent;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlStub;

/// <summary>An error with a SQL Server error number, sent to the client as an ERROR token.</summary>
class TErr : Exception
{
	public int Num, Class;
	public TErr Next;
	[ThreadStatic] public static TErr Last;
	public TErr(int num, string msg, int cls = 16) : base(msg) { Num = num; Class = cls; Last = this; }
	public static TErr NoDb(string n) => new(911, $"Database '{n}' does not exist. Make sure that the name is entered correctly.");
	public static TErr Unsup(string what) => new(50000, what + " is not supported by the SQL Server stand-in.");
}

static class Fn
{
	static readonly CultureInfo IC = CultureInfo.InvariantCulture;
	public const StringComparison OIC = StringComparison.OrdinalIgnoreCase;
	public const string DtFmt = "yyyy-MM-dd HH:mm:ss.fff";
	static readonly DateTime Base1900 = new(1900, 1, 1);

	static bool Nul(object x) => x is DBNull || x == null;

	public static void Register(SqliteConnection c, Session s)
	{
		void F1(string n, Func<object, object> f, bool det = true) => c.CreateFunction(n, f, det);
		void F2(string n, Func<object, object, object> f, bool det = true) => c.CreateFunction(n, f, det);
		void F3(string n, Func<object, object, object, object> f) => c.CreateFunction(n, f, true);
		string df() => s.DateFormat;
		c.CreateCollation("TCI", (a, b) => CmpStr(a, b));
		F2("tcmp", (a, b) => Cmp(a, b, df()));
		F2("tadd", (a, b) => Add(a, b, df()));
		c.CreateFunction("tin", (object[] a) => In(a, df()), true);
		F2("tlike", (a, p) => Like(a, p, null));
		F3("tlike", Like);
		// tconv(type, x[, style]) converts leniently (non-numeric text to a number gives NULL, as the
		// row would have been filtered out first on SQL Server); mode 1 = TRY_CONVERT, 2 = strict
		// (values stored into typed columns).
		F2("tconv", (t, x) => Conv((string)t, x, 0, df(), false));
		F3("tconv", (t, x, st) => Conv((string)t, x, st is long l ? (int)l : 0, df(), false));
		c.CreateFunction<string, object, object, long, object>("tconv", (t, x, st, mode) =>
		{ try { return Conv(t, x, st is long l ? (int)l : 0, df(), mode == 2); } catch (TErr) when (mode == 1) { return null; } }, true);
		// Gives the current local time as text in DtFmt, not as a datetime value as SQL Server's
		// GETDATE does; tnowutc does the same for UTC.
		c.CreateFunction("tnow", () => DateTime.Now.ToString(DtFmt, IC), false);
		c.CreateFunction("tnowutc", () => DateTime.UtcNow.ToString(DtFmt, IC), false);
		F3("tdatediff", (p, a, b) => DateDiff((string)p, a, b, df()));
		F3("tdateadd", (p, n, d) => DateAdd((string)p, n, d, df()));
		F2("tdatepart", (p, d) => DatePart((string)p, d, df()));
		F1("tlen", x => Nul(x) ? null : (long)Str(x).TrimEnd(' ').Length);
		// Every string counts two bytes per character here, as nvarchar does, while SQL Server's
		// DATALENGTH counts one byte per character for varchar values.
		F1("tdatalen", x => Nul(x) ? null : (long)(x is byte[] b ? b.Length : x is string t ? t.Length * 2 : Str(x).Length));
		c.CreateFunction("tconcat", (object[] a) => string.Concat(a.Select(v => Nul(v) ? "" : Str(v))), true);
		F1("tupper", x => Nul(x) ? null : Str(x).ToUpperInvariant());
		F1("tlower", x => Nul(x) ? null : Str(x).ToLowerInvariant());
		F3("treplace", (a, f, r) => Nul(a) || Nul(f) || Nul(r) ? null : Str(f) == "" ? Str(a) : Str(a).Replace(Str(f), Str(r), OIC));
		// A negative length gives an empty string here, unlike SQL Server's RIGHT, which raises an
		// invalid length error.
		F2("tright", (a, n) => { if (Nul(a) || Nul(n)) return null; var t = Str(a); int k = (int)Math.Max(0, ToD(n)); return k >= t.Length ? t : t.Substring(t.Length - k); });
		// A negative count gives an empty string here, while SQL Server's REPLICATE returns NULL.
		F2("trepl", (a, n) => Nul(a) || Nul(n) ? null : string.Concat(Enumerable.Repeat(Str(a), (int)Math.Max(0, ToD(n)))));
		F2("tcharindex", (f, a) => CharIndex(f, a, 1));
		F3("tcharindex", (f, a, st) => CharIndex(f, a, Nul(st) ? 1 : (long)ToD(st)));
		// Only text that double.TryParse accepts counts as numeric, so strings that SQL Server's
		// ISNUMERIC accepts, such as a lone currency sign, give 0 here.
		F1("tisnum", x => x is long || x is double || x is string t && double.TryParse(t.Trim(), NumberStyles.Float, IC, out _) ? 1L : 0L);
		F1("tfloor", x => Nul(x) || x is long ? x : Math.Floor(ToD(x)));
		F1("tceil", x => Nul(x) || x is long ? x : Math.Ceiling(ToD(x)));
		c.CreateFunction("tnewid", () => Guid.NewGuid().ToString().ToUpperInvariant(), false);
		F1("tdbname", x => Nul(x) ? null : Catalog.ById((int)ToD(x))?.Name, false);
		F1("tdbid", x => Nul(x) ? null : (long?)Catalog.Find(Str(x))?.Id, false);
	}

	public static double ToD(object x) => x switch
	{
		long l => l, double d => d, string t when double.TryParse(t.Trim(), NumberStyles.Float, IC, out var v) => v,
		_ => throw new TErr(8114, $"Error converting data type nvarchar to numeric.")
	};

	public static string Str(object x) => x switch
	{
		null or DBNull => null, string s => s, long l => l.ToString(IC), double d => FmtD(d),
		byte[] b => "0x" + Convert.ToHexString(b), DateTime t => t.ToString(DtFmt, IC), bool b2 => b2 ? "1" : "0", _ => Convert.ToString(x, IC)
	};

	static string FmtD(double d) => d == Math.Floor(d) && Math.Abs(d) < 1e15 ? ((long)d).ToString(IC) : d.ToString("0.###############", IC);

	public static int CmpStr(string a, string b) =>
		Math.Sign(string.Compare(a.TrimEnd(' '), b.TrimEnd(' '), IC, CompareOptions.IgnoreCase));

	/// <summary>T-SQL comparison: numbers numerically, a number against text converts the text,
	/// two date strings as dates, other text case-insensitively ignoring trailing spaces.</summary>
	public static object Cmp(object a, object b, string df)
	{
		if (Nul(a) || Nul(b)) return null;
		if (a is byte[] || b is byte[])
			return (long)Math.Sign(string.CompareOrdinal(Str(a), Str(b)));
		bool na = a is long || a is double, nb = b is long || b is double;
		if (na && nb) return a is long x && b is long y ? (long)x.CompareTo(y) : (long)ToD(a).CompareTo(ToD(b));
		if (na || nb)
		{
			string t = (string)(na ? b : a);
			if (!double.TryParse(t.Trim(), NumberStyles.Float, IC, out var v))
			{
				// Text that is neither numeric nor blank is compared with the number as text here,
				// where SQL Server raises a conversion error.
				if (t.Trim() != "") return (long)CmpStr(Str(a), Str(b));
				v = 0;
			}
			return (long)(na ? ToD(a).CompareTo(v) : v.CompareTo(ToD(b)));
		}
		string sa = (string)a, sb = (string)b;
		if (TryDate(sa, df, 0, true, out var da) && TryDate(sb, df, 0, true, out var db)) return (long)da.CompareTo(db);
		return (long)CmpStr(sa, sb);
	}

	static object In(object[] a, string df)
	{
		if (a[0] is DBNull) return null;
		bool sawNull = false;
		for (int k = 1; k < a.Length; k++)
		{
			var r = Cmp(a[0], a[k], df);
			if (r == null) sawNull = true; else if ((long)r == 0) return 1L;
		}
		return sawNull ? null : 0L;
	}

	/// <summary>T-SQL '+': adds numbers, concatenates text, converts numeric text next to a number.</summary>
	public static object Add(object a, object b, string df)
	{
		if (Nul(a) || Nul(b)) return null;
		bool na = a is long || a is double, nb = b is long || b is double;
		if (na && nb) return a is long x && b is long y ? x + y : ToD(a) + ToD(b);
		if (na || nb)
		{
			string t = Str(na ? b : a);
			if (double.TryParse(t.Trim(), NumberStyles.Float, IC, out var v))
				return (na ? a : b) is long l && v == Math.Floor(v) ? l + (long)v : ToD(na ? a : b) + v;
			if (TryDate(t, df, 0, true, out var d)) return d.AddDays(ToD(na ? a : b)).ToString(DtFmt, IC);
		}
		// A number next to text that is neither numeric nor a date is concatenated here, where SQL
		// Server raises a conversion error.
		return Str(a) + Str(b);
	}

	static readonly ConcurrentDictionary<string, Regex> LikeCache = new();

	public static object Like(object a, object p, object esc)
	{
		if (Nul(a) || Nul(p)) return null;
		string pat = Str(p), e = esc is string es && es.Length > 0 ? es : null;
		var rx = LikeCache.GetOrAdd(pat + "\u0001" + e, _ =>
		{
			var sb = new StringBuilder("^");
			for (int k = 0; k < pat.Length; k++)
			{
				char c = pat[k];
				if (e != null && c == e[0] && k + 1 < pat.Length) { sb.Append(Regex.Escape(pat[++k].ToString())); continue; }
				if (c == '%') sb.Append(".*");
				else if (c == '_') sb.Append('.');
				else if (c == '[' && pat.IndexOf(']', k + 1) > k + 1)
				{
					int end = pat.IndexOf(']', k + 1);
					string cls = pat.Substring(k + 1, end - k - 1);
					bool neg = cls.StartsWith("^");
					if (neg) cls = cls.Substring(1);
					sb.Append('[').Append(neg ? "^" : "").Append(cls.Replace("\\", "\\\\").Replace("[", "\\[")).Append(']');
					k = end;
				}
				else sb.Append(Regex.Escape(c.ToString()));
			}
			return new Regex(sb.Append('$').ToString(), RegexOptions.IgnoreCase | RegexOptions.CultureInvariant | RegexOptions.Singleline);
		});
		return rx.IsMatch(Str(a)) ? 1L : 0L;
	}

	static object CharIndex(object f, object a, long start)
	{
		if (f is DBNull || a is DBNull) return null;
		string t = Str(a), s = Str(f);
		int from = (int)Math.Max(0, start - 1);
		if (from > t.Length) return 0L;
		// An empty search string gives from + 1 here, because IndexOf finds it at once (1 for a
		// start of 1), while SQL Server's CHARINDEX returns 0.
		return (long)(t.IndexOf(s, from, OIC) + 1);
	}

	// ---------------- dates ----------------
	const string TimeRx = @"(?:[ T]+(\d{1,2}):(\d{1,2})(?::(\d{1,2})(?:[.,:](\d{1,7}))?)?\s*([AaPp][Mm])?)?";
	static readonly Regex RxYmd = new(@"^(\d{4})[-/.](\d{1,2})[-/.](\d{1,2})" + TimeRx + "$");
	static readonly Regex RxDmy = new(@"^(\d{1,2})[-/.](\d{1,2})[-/.](\d{4}|\d{2})" + TimeRx + "$");
	static readonly Regex RxCompact = new(@"^(\d{4})(\d{2})(\d{2})" + TimeRx + "$");

	/// <summary>Parses the date forms the program builds: yyyy-MM-dd / yyyy/M/d [H:m:s[.fff]],
	/// dd/MM/yyyy or MM/dd/yyyy [time] (style 103/104/105 = dmy, 101/110 = mdy, else the session's
	/// DATEFORMAT unless one part is above 12). strict = only forms that clearly are dates.</summary>
	public static bool TryDate(string s, string df, int style, bool strict, out DateTime d)
	{
		d = default;
		if (s == null) return false;
		s = s.Trim();
		if (s.Length < 6 || s.Length > 40 || !char.IsDigit(s[0])) return strict ? false : TryLoose(s, out d);
		int y, mo, da; Match m;
		if ((m = RxYmd.Match(s)).Success) { y = I(m, 1); mo = I(m, 2); da = I(m, 3); }
		else if ((m = RxDmy.Match(s)).Success)
		{
			int a = I(m, 1), b = I(m, 2); y = I(m, 3); if (y < 100) y += y < 50 ? 2000 : 1900;
			bool dmy = style is 103 or 104 or 105 or 3 or 4 or 5 ? true : style is 101 or 110 or 1 or 10 ? false
				: a > 12 ? true : b > 12 ? false : df != "mdy";
			(da, mo) = dmy ? (a, b) : (b, a);
		}
		else if (!strict && (m = RxCompact.Match(s)).Success) { y = I(m, 1); mo = I(m, 2); da = I(m, 3); }
		else return strict ? false : TryLoose(s, out d);
		int h = I(m, 4), mi = I(m, 5), se = I(m, 6), ms = 0;
		if (m.Groups[7].Success) ms = int.Parse(m.Groups[7].Value.PadRight(3, '0').Substring(0, 3));
		if (m.Groups[8].Success) { bool pm = char.ToUpperInvariant(m.Groups[8].Value[0]) == 'P'; if (h == 12) h = 0; if (pm) h += 12; }
		try { d = new DateTime(y, mo, da, h, mi, se, ms); return true; } catch { return false; }
	}

	static bool TryLoose(string s, out DateTime d) =>
		DateTime.TryParse(s, IC, DateTimeStyles.AllowWhiteSpaces, out d) ||
		DateTime.TryParse(s, new CultureInfo("pt-BR"), DateTimeStyles.AllowWhiteSpaces, out d);

	static int I(Match m, int g) => m.Groups[g].Success ? int.Parse(m.Groups[g].Value) : 0;

	public static DateTime ToDate(object x, string df, int style = 0)
	{
		switch (x)
		{
			case DateTime t: return t;
			case long l: return Base1900.AddDays(l);
			case double dd: return Base1900.AddDays(dd);
			case string s when TryDate(s, df, style, false, out var d): return d;
			case string s when s.Trim() == "": return Base1900;
			default: throw new TErr(241, "Conversion failed when converting date and/or time from character string.");
		}
	}

	static string Part(string p) => p.ToLowerInvariant() switch
	{
		"yy" or "yyyy" or "year" => "year", "qq" or "q" or "quarter" => "quarter", "mm" or "m" or "month" => "month",
		"dy" or "y" or "dayofyear" => "dayofyear", "dd" or "d" or "day" => "day", "wk" or "ww" or "week" => "week",
		"dw" or "w" or "weekday" => "weekday", "hh" or "hour" => "hour", "mi" or "n" or "minute" => "minute",
		"ss" or "s" or "second" => "second", "ms" or "millisecond" => "millisecond",
		_ => throw new TErr(155, $"'{p}' is not a recognized datediff option.")
	};

	static object DateDiff(string p, object a, object b, string df)
	{
		if (a is DBNull || b is DBNull) return null;
		DateTime x = ToDate(a, df), y = ToDate(b, df);
		return Part(p) switch
		{
			"year" => (long)(y.Year - x.Year),
			"quarter" => (long)((y.Year - x.Year) * 4 + (y.Month - 1) / 3 - (x.Month - 1) / 3),
			"month" => (long)((y.Year - x.Year) * 12 + y.Month - x.Month),
			"day" or "dayofyear" or "weekday" => (long)(y.Date - x.Date).TotalDays,
			"week" => (long)((y.Date.AddDays(-(int)y.DayOfWeek) - x.Date.AddDays(-(int)x.DayOfWeek)).TotalDays / 7),
			"hour" => (long)(Trunc(y, TimeSpan.TicksPerHour) - Trunc(x, TimeSpan.TicksPerHour)) / TimeSpan.TicksPerHour,
			"minute" => (long)(Trunc(y, TimeSpan.TicksPerMinute) - Trunc(x, TimeSpan.TicksPerMinute)) / TimeSpan.TicksPerMinute,
			"second" => (long)(Trunc(y, TimeSpan.TicksPerSecond) - Trunc(x, TimeSpan.TicksPerSecond)) / TimeSpan.TicksPerSecond,
			_ => (long)(y - x).TotalMilliseconds
		};
	}

	static long Trunc(DateTime d, long unit) => d.Ticks - d.Ticks % unit;

	static object DateAdd(string p, object n, object d, string df)
	{
		if (n is DBNull || d is DBNull) return null;
		var x = ToDate(d, df); double k = ToD(n); int ki = (int)k;
		x = Part(p) switch
		{
			"year" => x.AddYears(ki), "quarter" => x.AddMonths(3 * ki), "month" => x.AddMonths(ki),
			"week" => x.AddDays(7 * ki), "hour" => x.AddHours(ki), "minute" => x.AddMinutes(ki),
			"second" => x.AddSeconds(ki), "millisecond" => x.AddMilliseconds(ki), _ => x.AddDays(ki)
		};
		return x.ToString(DtFmt, IC);
	}

	static object DatePart(string p, object d, string df)
	{
		if (d is DBNull) return null;
		var x = ToDate(d, df);
		// Weekday always numbers Sunday as 1, as SQL Server does with DATEFIRST 7, because this
		// code reads no DATEFIRST setting.
		return Part(p) switch
		{
			"year" => (long)x.Year, "quarter" => (long)((x.Month - 1) / 3 + 1), "month" => (long)x.Month,
			"dayofyear" => (long)x.DayOfYear, "day" => (long)x.Day, "week" => (long)(CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(x, CalendarWeekRule.FirstDay, DayOfWeek.Sunday)),
			"weekday" => (long)x.DayOfWeek + 1, "hour" => (long)x.Hour, "minute" => (long)x.Minute, "second" => (long)x.Second,
			_ => (long)x.Millisecond
		};
	}

	// ---------------- CONVERT / CAST ----------------
	public static string BaseType(string t)
	{
		t = t.ToLowerInvariant().Trim();
		int p = t.IndexOf('(');
		return p < 0 ? t : t.Substring(0, p).Trim();
	}

	public static bool IsInt(string b) => b is "int" or "bigint" or "smallint" or "tinyint" or "integer";
	public static bool IsNum(string b) => IsInt(b) || b is "bit" or "float" or "real" or "decimal" or "numeric" or "money" or "smallmoney";
	public static bool IsDate(string b) => b is "datetime" or "smalldatetime" or "datetime2" or "date" or "datetimeoffset";
	public static bool IsChar(string b) => b.Contains("char") || b.Contains("text") || b is "sysname" or "xml" or "uniqueidentifier";

	/// <summary>CONVERT(type, x[, style]) with SQL Server's conversion errors.</summary>
	public static object Conv(string type, object x, int style, string df, bool strict = true)
	{
		if (Nul(x)) return null;
		string b = BaseType(type);
		if (IsInt(b))
		{
			if (x is long) return x;
			if (x is double d) return (long)Math.Truncate(d);
			var t = Str(x).Trim();
			if (t == "") return 0L;
			if (long.TryParse(t, NumberStyles.AllowLeadingSign, IC, out var l)) return l;
			if (!strict) return null;
			throw new TErr(245, $"Conversion failed when converting the nvarchar value '{Str(x)}' to data type {b}.");
		}
		if (b == "bit")
		{
			if (x is long l) return l != 0 ? 1L : 0L;
			if (x is double d) return d != 0 ? 1L : 0L;
			var t = Str(x).Trim();
			if (t.Equals("true", OIC)) return 1L;
			if (t.Equals("false", OIC) || t == "") return 0L;
			if (double.TryParse(t, NumberStyles.Float, IC, out var v)) return v != 0 ? 1L : 0L;
			if (!strict) return null;
			throw new TErr(245, $"Conversion failed when converting the nvarchar value '{t}' to data type bit.");
		}
		if (IsNum(b))
		{
			// Decimal, numeric and money results from text are doubles here, not exact decimals as
			// in SQL Server, so values with many digits or fractions such as 0.1 can round.
			if (x is long || x is double) return x is long l2 && b is not ("float" or "real") ? l2 : ToD(x);
			var t = Str(x).Trim();
			if (double.TryParse(t, NumberStyles.Float, IC, out var v)) return v;
			if (!strict) return null;
			throw new TErr(8114, $"Error converting data type nvarchar to {b}.");
		}
		if (IsDate(b) || b == "time")
		{
			var d = ToDate(x, df, style);
			return b == "date" ? d.ToString("yyyy-MM-dd", IC) : b == "time" ? d.ToString("HH:mm:ss", IC) : d.ToString(DtFmt, IC);
		}
		if (b.Contains("char") || b.Contains("text") || b == "sysname" || b == "xml" || b == "uniqueidentifier")
		{
			string s;
			if (x is string xs && style != 0 && TryDate(xs, df, 0, true, out var dt)) s = FmtDate(dt, style);
			else s = Str(x);
			var mlen = Regex.Match(type, @"\(\s*(\d+)\s*\)");
			if (mlen.Success && int.TryParse(mlen.Groups[1].Value, out var n) && s.Length > n) s = s.Substring(0, n);
			else if (!mlen.Success && !type.Contains("max", OIC) && b.Contains("char") && s.Length > 30) s = s.Substring(0, 30);
			return s;
		}
		// Text always becomes UTF-16 bytes here, while SQL Server uses UTF-16 only for nvarchar
		// and converts varchar text through its code page.
		if (b.Contains("binary") || b == "image") return x is byte[] ? x : Encoding.Unicode.GetBytes(Str(x));
		return x;
	}

	/// <summary>
	/// Styles that are not listed, such as 102 or 106, give DtFmt here instead of SQL Server's own
	/// layout for that style.
	/// </summary>
	static string FmtDate(DateTime d, int style) => style switch
	{
		101 => d.ToString("MM/dd/yyyy", IC), 103 => d.ToString("dd/MM/yyyy", IC), 104 => d.ToString("dd.MM.yyyy", IC),
		105 => d.ToString("dd-MM-yyyy", IC), 108 => d.ToString("HH:mm:ss", IC), 110 => d.ToString("MM-dd-yyyy", IC),
		112 => d.ToString("yyyyMMdd", IC), 120 => d.ToString("yyyy-MM-dd HH:mm:ss", IC), 23 => d.ToString("yyyy-MM-dd", IC),
		126 => d.ToString("yyyy-MM-ddTHH:mm:ss.fff", IC), _ => d.ToString(DtFmt, IC)
	};
}
