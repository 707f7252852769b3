// Stand-in for the Movidesk web service (help-desk REST API), written for this project from what
// MovideskService and MovideskTicket send. A small HTTP server on 127.0.0.1 under /public/v1/ over
// a JSON file of tickets and persons: GET tickets|persons (OData-style query, see OData.cs),
// GET ...?id=N (one object), PATCH tickets?id=N (stores customFieldValues). Raw TcpListener, so
// request lines with unencoded spaces are still read.
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace MovideskStandIn;

/// <summary>
/// Unlike Movidesk, which also takes POST to create tickets and persons and PATCH on persons, those
/// requests answer 405 here, and a ticket PATCH keeps only the customFieldValues of its body and
/// ignores every other field it sends.
/// </summary>
static class Program
{
    static readonly string Token = Environment.GetEnvironmentVariable("MOVIDESK_TOKEN") ?? "local-movidesk-token";
    static readonly object Gate = new();
    static JsonObject Data;
    static string DataPath;

    static int Main(string[] args)
    {
        int port = 5080;
        var p = args.Select(a => a.Replace("--port=", "")).FirstOrDefault(a => int.TryParse(a, out _))
                ?? Environment.GetEnvironmentVariable("MOVIDESK_PORT");
        if (p != null && !int.TryParse(p, out port)) { Console.Error.WriteLine("usage: Movidesk [port]"); return 2; }

        var dir = ProjectDir();
        DataPath = Environment.GetEnvironmentVariable("MOVIDESK_DATA") ?? Path.Combine(dir, "data", "data.json");
        if (!File.Exists(DataPath))
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(DataPath)));
            File.Copy(Path.Combine(dir, "data.json"), DataPath);
            Console.WriteLine($"working copy created from the sample: {DataPath}");
        }
        Data = JsonNode.Parse(File.ReadAllText(DataPath)).AsObject();

        var listener = new TcpListener(IPAddress.Loopback, port);
        try { listener.Start(); }
        catch (SocketException e) { Console.Error.WriteLine($"cannot listen on 127.0.0.1:{port}: {e.Message}"); return 1; }
        Console.WriteLine($"Movidesk stand-in on http://127.0.0.1:{port}/public/v1/  token={Token}  data={DataPath}");
        while (true)
        {
            var c = listener.AcceptTcpClient();
            Task.Run(() => Serve(c));
        }
    }

    // The folder holding Movidesk.csproj (found upwards from the binary), else the current folder.
    static string ProjectDir()
    {
        for (var d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
            if (File.Exists(Path.Combine(d.FullName, "Movidesk.csproj"))) return d.FullName;
        return Directory.GetCurrentDirectory();
    }

    // One connection: requests are read one after another (keep-alive) until the client closes.
    static void Serve(TcpClient client)
    {
        using var _ = client;
        client.ReceiveTimeout = 60000;
        var s = client.GetStream();
        var r = new Reader(s);
        try
        {
            while (true)
            {
                var line = r.Line();
                if (line == null) return;
                if (line.Length == 0) continue;
                var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                for (var h = r.Line(); !string.IsNullOrEmpty(h); h = r.Line())
                {
                    int i = h.IndexOf(':');
                    if (i > 0) headers[h[..i].Trim()] = h[(i + 1)..].Trim();
                }
                // Method is the first word, the version the last; everything between is the target.
                int a = line.IndexOf(' '), b = line.LastIndexOf(' ');
                string method = a < 0 ? line : line[..a], target;
                bool http11 = b > a && line[(b + 1)..].StartsWith("HTTP/1.1");
                if (b > a && line[(b + 1)..].StartsWith("HTTP/")) target = line[(a + 1)..b];
                else target = a < 0 ? "/" : line[(a + 1)..];

                byte[] body = [];
                if (headers.TryGetValue("Expect", out var ex) && ex.Contains("100-continue", StringComparison.OrdinalIgnoreCase))
                    s.Write("HTTP/1.1 100 Continue\r\n\r\n"u8);
                if (headers.TryGetValue("Transfer-Encoding", out var te) && te.Contains("chunked", StringComparison.OrdinalIgnoreCase))
                {
                    var ms = new MemoryStream();
                    for (int n; (n = Convert.ToInt32(r.Line().Split(';')[0].Trim(), 16)) > 0; r.Line()) ms.Write(r.Bytes(n));
                    while (!string.IsNullOrEmpty(r.Line())) { }
                    body = ms.ToArray();
                }
                else if (headers.TryGetValue("Content-Length", out var cl)) body = r.Bytes(int.Parse(cl));

                var (code, text) = Handle(method.ToUpperInvariant(), target, Encoding.UTF8.GetString(body));
                Console.WriteLine($"{DateTime.Now:HH:mm:ss} {method} {Shorten(target)} -> {code}");
                bool close = !http11 || (headers.TryGetValue("Connection", out var cn) && cn.Equals("close", StringComparison.OrdinalIgnoreCase));
                var payload = text == null ? [] : Encoding.UTF8.GetBytes(text);
                var head = $"HTTP/1.1 {code} {Reason(code)}\r\n" +
                           (text == null ? "" : "Content-Type: application/json; charset=utf-8\r\n") +
                           $"Content-Length: {payload.Length}\r\n" + (close ? "Connection: close\r\n" : "") + "\r\n";
                s.Write(Encoding.ASCII.GetBytes(head));
                s.Write(payload);
                s.Flush();
                if (close) return;
            }
        }
        catch (Exception e) when (e is IOException or SocketException or EndOfStreamException or FormatException) { }
    }

    static string Shorten(string t) { t = WebUtility.UrlDecode(t); return t.Length > 300 ? t[..300] + "..." : t; }

    static string Reason(int code) => code switch
    {
        200 => "OK", 400 => "Bad Request", 401 => "Unauthorized", 404 => "Not Found",
        405 => "Method Not Allowed", _ => "Internal Server Error"
    };

    static string Error(string message) => new JsonObject { ["message"] = message }.ToJsonString(Json);

    // Routes one request; returns the status code and the JSON body (null for none).
    static (int, string) Handle(string method, string target, string body)
    {
        if (target.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || target.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
        {
            int i = target.IndexOf('/', target.IndexOf("//") + 2);
            target = i < 0 ? "/" : target[i..];
        }
        int q = target.IndexOf('?');
        var path = WebUtility.UrlDecode(q < 0 ? target : target[..q]).TrimEnd('/');
        // Query options are split on '&' before decoding, so the callers' unencoded values survive.
        var query = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        foreach (var part in (q < 0 ? "" : target[(q + 1)..]).Split('&'))
        {
            if (part.Length == 0) continue;
            int e = part.IndexOf('=');
            var key = WebUtility.UrlDecode(e < 0 ? part : part[..e]).Trim();
            query.TryAdd(key, e < 0 ? "" : WebUtility.UrlDecode(part[(e + 1)..]));
        }

        const string root = "/public/v1/";
        if (!path.StartsWith(root, StringComparison.OrdinalIgnoreCase)) return (404, Error("Not found: " + path));
        var set = path[root.Length..].ToLowerInvariant();
        if (set != "tickets" && set != "persons") return (404, Error("Not found: " + path));
        if (!query.TryGetValue("token", out var token) || token != Token)
            return (401, Error("Authorization has been denied for this request."));

        try
        {
            lock (Gate)
            {
                var items = Data[set] as JsonArray ?? [];
                query.TryGetValue("id", out var id);
                if (method == "GET")
                {
                    var opts = OData.Options(k => query.TryGetValue(k, out var v) ? v : null);
                    if (id == null) return (200, OData.Apply(items, opts).ToJsonString(Json));
                    var one = Find(items, id);
                    if (one == null) return (404, null);
                    bool shaped = query.ContainsKey("$select") || query.ContainsKey("$expand");
                    return (200, (shaped ? OData.Shape(one, opts) : one).ToJsonString(Json));
                }
                if (method == "PATCH" && set == "tickets")
                {
                    if (id == null) return (400, Error("The id parameter is required."));
                    var ticket = Find(items, id);
                    if (ticket == null) return (404, null);
                    if (JsonNode.Parse(body.Length == 0 ? "{}" : body) is not JsonObject patch) return (400, Error("The body must be a JSON object."));
                    if (patch["customFieldValues"] is JsonArray sent) MergeCustomFields(ticket, sent);
                    else if (patch["customFieldValues"] != null) return (400, Error("customFieldValues must be an array."));
                    ticket["lastUpdate"] = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fff");
                    Save();
                    return (200, null);
                }
                return (405, Error($"The requested resource does not support http method '{method}'."));
            }
        }
        catch (Exception e) when (e is FormatException or JsonException or InvalidOperationException)
        {
            return (400, Error(e.Message));
        }
    }

    static readonly JsonSerializerOptions Json = new() { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

    static JsonObject Find(JsonArray items, string id) =>
        items.OfType<JsonObject>().FirstOrDefault(o => string.Equals(o["id"]?.ToString(), id.Trim(), StringComparison.OrdinalIgnoreCase));

    // A sent field replaces the stored one with the same customFieldId, customFieldRuleId and
    // line, or is added; stored fields that were not sent are kept.
    static void MergeCustomFields(JsonObject ticket, JsonArray sent)
    {
        if (ticket["customFieldValues"] is not JsonArray stored) ticket["customFieldValues"] = stored = [];
        static string Key(JsonNode f) => $"{f?["customFieldId"]}|{f?["customFieldRuleId"]}|{f?["line"]?.ToString() ?? "1"}";
        foreach (var f in sent.OfType<JsonObject>())
        {
            var copy = f.DeepClone();
            int i = stored.Select((x, n) => (x, n)).FirstOrDefault(t => Key(t.x) == Key(f), (null, -1)).Item2;
            if (i >= 0) stored[i] = copy; else stored.Add(copy);
        }
    }

    static void Save()
    {
        var tmp = DataPath + ".tmp";
        File.WriteAllText(tmp, Data.ToJsonString(new JsonSerializerOptions(Json) { WriteIndented = true }));
        File.Move(tmp, DataPath, true);
    }

    // Buffered reading of lines and fixed-size bodies from the socket.
    sealed class Reader(Stream s)
    {
        readonly byte[] buf = new byte[8192];
        int pos, len;

        int Next()
        {
            if (pos == len) { len = s.Read(buf, 0, buf.Length); pos = 0; if (len <= 0) { len = 0; return -1; } }
            return buf[pos++];
        }

        public string Line()
        {
            var l = new List<byte>();
            int c;
            while ((c = Next()) >= 0 && c != '\n') { l.Add((byte)c); if (l.Count > 1 << 20) throw new IOException("line too long"); }
            if (c < 0 && l.Count == 0) return null;
            if (l.Count > 0 && l[^1] == '\r') l.RemoveAt(l.Count - 1);
            return Encoding.UTF8.GetString(l.ToArray());
        }

        public byte[] Bytes(int n)
        {
            var r = new byte[n];
            for (int i = 0; i < n; i++) { int c = Next(); if (c < 0) throw new EndOfStreamException(); r[i] = (byte)c; }
            return r;
        }
    }
}
