// Stand-in for the Movidesk web service, written for this project: the OData-style query options
// the program sends ($select, $filter, $expand with nested options, $orderby).
// Text compares ignore case (like a SQL Server default collation); dates compare as dates.
using System.Globalization;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace MovideskStandIn;

/// <summary>
/// Unlike OData, which defines them, $top, $skip and $count are ignored here, so every matching
/// item comes back, and gt, lt, not, arithmetic and any function but contains in $filter end in a
/// FormatException.
/// </summary>
sealed class Opts
{
    public HashSet<string> Select;                 // null: every plain property
    public Dictionary<string, Opts> Expand = new(StringComparer.OrdinalIgnoreCase);
    public Func<Env, object> Filter;
    public List<(string[] Path, bool Desc)> OrderBy;
}

// Evaluation scope: the item being filtered plus the any() variables in force.
sealed record Env(JsonNode It, string Var = null, JsonNode Val = null, Env Up = null);

static class OData
{
    // Properties that are related records: returned only when named in $expand.
    static readonly HashSet<string> Navigation = new(StringComparer.OrdinalIgnoreCase)
    {
        "clients", "organization", "parentTickets", "childrenTickets", "owner", "createdBy", "customFieldValues",
        "items", "statusHistories", "changedBy", "actions", "emails", "phones", "addresses", "contacts", "relationships"
    };
    static readonly HashSet<string> Single = new(StringComparer.OrdinalIgnoreCase) { "organization", "owner", "createdBy", "changedBy" };

    static bool IsNav(string k, JsonNode v) => Navigation.Contains(k) || v is JsonObject || (v is JsonArray a && a.Any(x => x is JsonObject));

    public static Opts Options(Func<string, string> get)
    {
        var o = new Opts();
        if (get("$select") is { } sel)
        {
            var names = sel.Split(',').Select(x => x.Trim()).Where(x => x.Length > 0).ToList();
            if (names.Count > 0 && !names.Contains("*")) o.Select = new(names, StringComparer.OrdinalIgnoreCase);
        }
        if (get("$expand") is { } exp)
            foreach (var item in SplitTop(exp, ',').Select(x => x.Trim()).Where(x => x.Length > 0)) AddExpand(o, item);
        if (get("$filter") is { } f && f.Trim().Length > 0) o.Filter = FilterParser.Parse(f);
        if (get("$orderby") is { } ob)
            o.OrderBy = SplitTop(ob, ',').Select(x => x.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries)).Where(w => w.Length > 0)
                .Select(w => (w[0].Split('/'), w.Length > 1 && w[1].Equals("desc", StringComparison.OrdinalIgnoreCase))).ToList();
        return o;
    }

    // "name", "name(opt=..;opt=..)" or "a/b" (a expanded with b expanded inside).
    static void AddExpand(Opts o, string item)
    {
        int p = item.IndexOf('('), sl = item.IndexOf('/');
        if (sl > 0 && (p < 0 || sl < p))
        {
            AddExpand(Sub(o, item[..sl].Trim(), null), item[(sl + 1)..].Trim());
            return;
        }
        if (p < 0) { Sub(o, item, null); return; }
        if (!item.EndsWith(')')) throw new FormatException($"Bad $expand item: {item}");
        var inner = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        foreach (var opt in SplitTop(item[(p + 1)..^1], ';'))
        {
            int e = opt.IndexOf('=');
            if (e > 0) inner[opt[..e].Trim()] = opt[(e + 1)..];
        }
        Sub(o, item[..p].Trim(), Options(k => inner.TryGetValue(k, out var v) ? v : null));
    }

    static Opts Sub(Opts o, string name, Opts with)
    {
        if (with != null) return o.Expand[name] = with;
        return o.Expand.TryGetValue(name, out var have) ? have : o.Expand[name] = new Opts();
    }

    // Splits on sep outside parentheses and quoted strings.
    static List<string> SplitTop(string s, char sep)
    {
        var r = new List<string>();
        int depth = 0, start = 0;
        bool quoted = false;
        for (int i = 0; i < s.Length; i++)
        {
            char c = s[i];
            if (c == '\'') quoted = !quoted;
            else if (quoted) continue;
            else if (c == '(') depth++;
            else if (c == ')') depth--;
            else if (c == sep && depth == 0) { r.Add(s[start..i]); start = i + 1; }
        }
        r.Add(s[start..]);
        return r;
    }

    public static JsonArray Apply(IEnumerable<JsonNode> items, Opts o)
    {
        var q = items.OfType<JsonObject>();
        if (o.Filter != null) q = q.Where(n => o.Filter(new Env(n)) is true).ToList();
        if (o.OrderBy != null)
            q = q.OrderBy(n => n, Comparer<JsonObject>.Create((x, y) =>
            {
                foreach (var (path, desc) in o.OrderBy)
                {
                    object a = Resolve(path, new Env(x)), b = Resolve(path, new Env(y));
                    int c = a == null ? (b == null ? 0 : -1) : b == null ? 1 : Compare(a, b) ?? 0;
                    if (c != 0) return desc ? -c : c;
                }
                return 0;
            }));
        return new JsonArray(q.Select(n => (JsonNode)Shape(n, o)).ToArray());
    }

    // Plain properties as $select says; related records only when expanded (whatever $select says).
    public static JsonObject Shape(JsonObject src, Opts o)
    {
        var r = new JsonObject();
        foreach (var (k, v) in src)
        {
            if (IsNav(k, v))
            {
                if (o.Expand.TryGetValue(k, out var sub))
                    r[k] = v switch { JsonArray a => Apply(a, sub), JsonObject ob => Shape(ob, sub), _ => null };
            }
            else if (o.Select == null || o.Select.Contains(k)) r[k] = v?.DeepClone();
        }
        foreach (var (k, _) in o.Expand)
            if (!Has(src, k)) r[k] = Single.Contains(k) ? null : new JsonArray();
        if (o.Select != null)
            foreach (var k in o.Select)
                if (!Has(src, k) && !k.Contains('/')) r[k] = null;
        return r;
    }

    static bool Has(JsonObject o, string k) => o.Any(p => p.Key.Equals(k, StringComparison.OrdinalIgnoreCase));

    static JsonNode Get(JsonNode n, string name)
    {
        if (n is not JsonObject o) return null;
        if (o.TryGetPropertyValue(name, out var v)) return v;
        return o.FirstOrDefault(p => p.Key.Equals(name, StringComparison.OrdinalIgnoreCase)).Value;
    }

    // A path such as owner/id, or hist/changedBy/id inside an any() whose variable is hist.
    public static object Resolve(string[] segs, Env e)
    {
        JsonNode n = e.It;
        int i = 0;
        for (var x = e; x != null; x = x.Up)
            if (x.Var != null && x.Var.Equals(segs[0], StringComparison.Ordinal)) { n = x.Val; i = 1; break; }
        if (i == 0 && segs[0] == "$it") i = 1;
        for (; i < segs.Length; i++) n = Get(n, segs[i]);
        return Value(n);
    }

    public static object Value(JsonNode n) => n is not JsonValue v ? n : v.GetValueKind() switch
    {
        JsonValueKind.String => v.GetValue<string>(),
        JsonValueKind.Number => v.GetValue<decimal>(),
        JsonValueKind.True => true,
        JsonValueKind.False => false,
        _ => (object)null
    };

    // Order of two non-null values, or null when they cannot be compared.
    public static int? Compare(object a, object b)
    {
        if (a is DateTimeOffset || b is DateTimeOffset)
        {
            var x = AsDate(a); var y = AsDate(b);
            return x != null && y != null ? x.Value.CompareTo(y.Value) : null;
        }
        if (a is JsonNode || b is JsonNode) return null;
        if (a is decimal || b is decimal)
        {
            var x = AsNumber(a); var y = AsNumber(b);
            if (x != null && y != null) return x.Value.CompareTo(y.Value);
        }
        return string.Compare(AsText(a), AsText(b), CultureInfo.InvariantCulture, CompareOptions.IgnoreCase);
    }

    public static string AsText(object v) => v switch
    {
        null => null, bool b => b ? "true" : "false", decimal d => d.ToString(CultureInfo.InvariantCulture),
        DateTimeOffset t => t.ToString("o"), JsonNode => null, _ => v.ToString()
    };

    static decimal? AsNumber(object v) => v is decimal d ? d
        : v is string s && decimal.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var r) ? r : null;

    // Dates without an offset (as stored) are taken as UTC.
    public static DateTimeOffset? AsDate(object v) => v switch
    {
        DateTimeOffset t => t,
        string s when s.Length >= 8 && char.IsDigit(s[0]) && DateTimeOffset.TryParse(s.Trim().TrimEnd('z') + (s.Trim().EndsWith('z') ? "Z" : ""),
            CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out var t) => t,
        _ => null
    };
}

// $filter: recursive descent over tokens, compiled to closures.
sealed class FilterParser
{
    readonly List<(char Kind, object Val)> t = [];   // kinds: s string, n number, d date, i identifier, p punctuation
    int p;

    public static Func<Env, object> Parse(string text)
    {
        var f = new FilterParser(text);
        var e = f.Or();
        if (f.p < f.t.Count) throw new FormatException($"Syntax error in $filter near '{f.t[f.p].Val}'.");
        return e;
    }

    FilterParser(string s)
    {
        int i = 0;
        while (i < s.Length)
        {
            char c = s[i];
            if (char.IsWhiteSpace(c)) i++;
            else if ("(),/:".Contains(c)) { t.Add(('p', c.ToString())); i++; }
            else if (c == '\'') t.Add(('s', Quoted(s, ref i)));
            else if (char.IsDigit(c) || (c == '-' && i + 1 < s.Length && char.IsDigit(s[i + 1])))
            {
                int st = i++;
                while (i < s.Length && (char.IsLetterOrDigit(s[i]) || ".:-+".Contains(s[i]))) i++;
                t.Add(Literal(s[st..i]));
            }
            else if (char.IsLetter(c) || c == '_' || c == '$')
            {
                int st = i;
                while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '$')) i++;
                t.Add(('i', s[st..i]));
            }
            else throw new FormatException($"Unexpected character '{c}' in $filter at position {i}.");
        }
    }

    static string Quoted(string s, ref int i)
    {
        var sb = new StringBuilder();
        for (i++; ; i++)
        {
            if (i >= s.Length) throw new FormatException("Unterminated string literal in $filter.");
            if (s[i] == '\'')
            {
                if (i + 1 < s.Length && s[i + 1] == '\'') { sb.Append('\''); i++; continue; }
                i++;
                return sb.ToString();
            }
            sb.Append(s[i]);
        }
    }

    static (char, object) Literal(string w)
    {
        if (w.Length >= 10 && w[4] == '-' && w[7] == '-')
            return OData.AsDate(w) is { } d ? ('d', d) : throw new FormatException($"Bad date literal '{w}'.");
        var n = w.TrimEnd('m', 'M', 'd', 'D', 'f', 'F', 'l', 'L');
        return decimal.TryParse(n, NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? ('n', v)
            : throw new FormatException($"Bad literal '{w}'.");
    }

    bool Kw(string k)
    {
        if (p < t.Count && t[p].Kind == 'i' && ((string)t[p].Val).Equals(k, StringComparison.OrdinalIgnoreCase)) { p++; return true; }
        return false;
    }

    bool Sym(string c)
    {
        if (p < t.Count && t[p].Kind == 'p' && (string)t[p].Val == c) { p++; return true; }
        return false;
    }

    void Expect(string c)
    {
        if (!Sym(c)) throw new FormatException($"'{c}' expected in $filter" + (p < t.Count ? $" near '{t[p].Val}'." : " at the end."));
    }

    string Ident()
    {
        if (p < t.Count && t[p].Kind == 'i') return (string)t[p++].Val;
        throw new FormatException("Property name expected in $filter.");
    }

    Func<Env, object> Or()
    {
        var l = And();
        while (Kw("or")) { var a = l; var b = And(); l = e => a(e) is true || b(e) is true; }
        return l;
    }

    Func<Env, object> And()
    {
        var l = Comparison();
        while (Kw("and")) { var a = l; var b = Comparison(); l = e => a(e) is true && b(e) is true; }
        return l;
    }

    static readonly string[] Ops = ["eq", "ne", "ge", "le"];

    Func<Env, object> Comparison()
    {
        var l = Primary();
        foreach (var op in Ops)
            if (Kw(op))
            {
                var r = Primary();
                return e =>
                {
                    object a = l(e), b = r(e);
                    if (op is "eq" or "ne")
                    {
                        bool eq = a == null || b == null ? a == null && b == null : OData.Compare(a, b) == 0;
                        return op == "eq" ? eq : !eq;
                    }
                    if (a == null || b == null || OData.Compare(a, b) is not int c) return false;
                    return op == "ge" ? c >= 0 : c <= 0;
                };
            }
        return l;
    }

    Func<Env, object> Primary()
    {
        if (p >= t.Count) throw new FormatException("Unexpected end of $filter.");
        if (Sym("(")) { var x = Or(); Expect(")"); return x; }
        var (kind, val) = t[p];
        if (kind is 's' or 'n' or 'd') { p++; return _ => val; }
        if (Kw("true")) return _ => true;
        if (Kw("false")) return _ => false;
        if (Kw("null")) return _ => null;
        var name = Ident();
        if (Sym("(")) return Function(name);

        var segs = new List<string> { name };
        while (Sym("/"))
        {
            var seg = Ident();
            if (seg.Equals("any", StringComparison.OrdinalIgnoreCase) && Sym("("))
            {
                var coll = segs.ToArray();
                if (Sym(")")) return e => OData.Resolve(coll, e) is JsonArray a && a.Count > 0;
                var v = Ident();
                Expect(":");
                var body = Or();
                Expect(")");
                return e =>
                {
                    return OData.Resolve(coll, e) is JsonArray a && a.Any(x => body(new Env(e.It, v, x, e)) is true);
                };
            }
            segs.Add(seg);
        }
        var path = segs.ToArray();
        return e => OData.Resolve(path, e);
    }

    // contains(text, part), the only function the program sends.
    Func<Env, object> Function(string name)
    {
        if (!name.Equals("contains", StringComparison.OrdinalIgnoreCase)) throw new FormatException($"Unknown function '{name}' in $filter.");
        var texto = Or();
        Expect(",");
        var parte = Or();
        Expect(")");
        return e =>
        {
            string a = OData.AsText(texto(e)), b = OData.AsText(parte(e));
            return a != null && b != null && CultureInfo.InvariantCulture.CompareInfo.IndexOf(a, b, CompareOptions.IgnoreCase) >= 0;
        };
    }
}
