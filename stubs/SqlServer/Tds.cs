// Stand-in for SQL Server written for this project: the TDS 7.4 protocol as System.Data.SqlClient
// speaks it (PRELOGIN without encryption, LOGIN7, SQL batch, RPC sp_executesql, transaction manager
// requests, attention) and the encoding of the response tokens.
using System.Collections.Concurrent;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using Microsoft.Data.Sqlite;

namespace SqlStub;

class Conn
{
	readonly TcpClient tc; readonly NetworkStream ns; Session s; byte pid = 1;
	public int Pkt = 4096;
	readonly object wl = new();
	static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

	public Conn(TcpClient c) { tc = c; tc.NoDelay = true; ns = c.GetStream(); }

	byte[] ReadN(int n)
	{
		var b = new byte[n]; int o = 0;
		while (o < n) { int r = ns.Read(b, o, n - o); if (r <= 0) throw new IOException("closed"); o += r; }
		return b;
	}

	(byte, byte, byte[]) ReadMsg()
	{
		var ms = new MemoryStream(); byte type = 0, st = 0; bool first = true;
		while (true)
		{
			var h = ReadN(8);
			if (first) { type = h[0]; st = h[1]; first = false; }
			int len = h[2] << 8 | h[3];
			if (len > 8) ms.Write(ReadN(len - 8));
			if ((h[1] & 1) != 0) break;
		}
		return (type, st, ms.ToArray());
	}

	public void Send(byte[] data, int off, int len, bool eom)
	{
		lock (wl)
		{
			int max = Pkt - 8, spid = s?.Spid ?? 0;
			do
			{
				int n = Math.Min(max, len); bool last = eom && n == len;
				ns.Write(new byte[] { 4, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), (byte)(spid >> 8), (byte)spid, pid++, 0 });
				ns.Write(data, off, n); off += n; len -= n;
			} while (len > 0);
		}
	}

	public void Run()
	{
		var inbox = new BlockingCollection<(byte, byte, byte[])>();
		try
		{
			var (ty, st, d) = ReadMsg();
			// The client's prelogin payload is never read and the reply is fixed, unlike SQL
			// Server, which negotiates options such as encryption from it.
			if (ty == 0x12) { Prelogin(); (ty, st, d) = ReadMsg(); }
			if (ty != 0x10 || !Login(d)) return;
			new Thread(() =>
			{
				try
				{
					while (true)
					{
						var m = ReadMsg();
						if (m.Item1 == 6)
						{
							m = (6, 0, BitConverter.GetBytes(Interlocked.Increment(ref s.AttnSeq)));
							s.Cancel = true; try { SQLitePCL.raw.sqlite3_interrupt(s.C.Handle); } catch { }
						}
						inbox.Add(m);
					}
				}
				catch { inbox.CompleteAdding(); }
			}) { IsBackground = true }.Start();
			foreach (var m in inbox.GetConsumingEnumerable())
			{
				if (m.Item1 == 6)
				{
					int seq = BitConverter.ToInt32(m.Item3);
					if (seq > s.AttnAcked) { s.AttnAcked = seq; var r = new Resp(this, s); r.Done(0, null, 0x20); r.Finish(false); }
					if (s.AttnAcked >= Volatile.Read(ref s.AttnSeq)) s.Cancel = false;
					continue;
				}
				Handle(m.Item1, m.Item2, m.Item3);
			}
		}
		catch (Exception e) when (e is IOException or SocketException or ObjectDisposedException) { }
		catch (Exception e) { Console.Error.WriteLine($"session {s?.Spid}: {e}"); }
		finally
		{
			if (s != null)
			{
				Server.Sessions.TryRemove(s.Spid, out _);
				try { if (s.TranCount > 0) s.X("ROLLBACK"); } catch { }
				s.Unhold(true);
				s.C?.Dispose();
			}
			try { tc.Close(); } catch { }
		}
	}

	void Prelogin()
	{
		var d = new byte[] {
			0x00, 0, 21, 0, 6, 0x01, 0, 27, 0, 1, 0x02, 0, 28, 0, 1, 0x04, 0, 29, 0, 1, 0xFF,
			15, 0, 0x07, 0xD0, 0, 0, 2, 0, 0 };
		Send(d, 0, d.Length, true);
	}

	bool Login(byte[] d)
	{
		int U(int o) => d[o] | d[o + 1] << 8;
		string Str(int o) { int off = U(o), len = U(o + 2); return len > 0 && off + len * 2 <= d.Length ? Encoding.Unicode.GetString(d, off, len * 2) : ""; }
		int pk = BitConverter.ToInt32(d, 8);
		Pkt = pk >= 512 && pk <= 32767 ? pk : 4096;
		string host = Str(36), user = Str(40), app = Str(48), db = Str(68);
		int po = U(44), pl = U(46);
		var pb = new byte[pl * 2];
		for (int j = 0; j < pb.Length && po + j < d.Length; j++) { int x = d[po + j] ^ 0xA5; pb[j] = (byte)((x >> 4) | (x << 4)); }
		var pwd = Encoding.Unicode.GetString(pb);
		var r = new Resp(this, null);
		if (!user.Equals(Server.User, Fn.OIC) || pwd != Server.Password)
		{
			r.Error(new TErr(18456, $"Login failed for user '{user}'.", 14)); r.Finish(true);
			return false;
		}
		var target = Catalog.Find(db == "" ? "master" : db);
		if (target == null)
		{
			r.Error(new TErr(4060, $"Cannot open database \"{db}\" requested by the login. The login failed.", 11) { Next = new TErr(18456, $"Login failed for user '{user}'.", 14) });
			r.Finish(true);
			return false;
		}
		s = new Session { Spid = Server.NextSpid(), Host = host, App = app, Login = user, Pid = BitConverter.ToInt32(d, 16).ToString(), LoginDb = target };
		s.Open(target);
		s.OnKill = () => { try { tc.Close(); } catch { } };
		Server.Sessions[s.Spid] = s;
		r = new Resp(this, s);
		r.EnvDb(target.Name, "master");
		r.Info(5701, $"Changed database context to '{target.Name}'.");
		r.EnvStr(2, "us_english", "");
		r.Info(5703, "Changed language setting to us_english.");
		r.EnvRaw(7, Collation, Array.Empty<byte>());
		r.EnvStr(4, Pkt.ToString(), Pkt.ToString());
		r.LoginAck();
		r.Finish(false);
		return true;
	}

	void Handle(byte ty, byte st, byte[] d)
	{
		var r = new Resp(this, s);
		bool err = false;
		try
		{
			if ((st & 0x18) != 0) { s.Reset(r); r.EnvRaw(18, Array.Empty<byte>(), Array.Empty<byte>()); }
			s.Refresh(r);
			s.LastBatch = s.ReqStart = DateTime.Now; s.Cmd = "SELECT";
			int p = 0;
			if (d.Length >= 4) { int tot = BitConverter.ToInt32(d, 0); if (tot >= 4 && tot <= d.Length && ty is 1 or 3 or 0x0E) p = tot; }
			switch (ty)
			{
				case 1: new Batch(s, r, Encoding.Unicode.GetString(d, p, d.Length - p), null).Run(); break;
				case 3: Rpc(d, p, r); break;
				case 0x0E: Tm(d, p, r); break;
				default: throw TErr.Unsup($"TDS message type {ty}");
			}
		}
		catch (TErr e) { err = true; r.Error(e); s.LastError = e.Num; }
		catch (CancelEx) { }
		catch (SqliteException e) when (s.Cancel) { }
		catch (SqliteException e) { err = true; r.Error(Errors.Map(e)); }
		catch (IOException) { throw; }
		catch (Exception e) { err = true; r.Error(new TErr(50000, "SQL Server stand-in: " + e.Message)); Console.Error.WriteLine(e); }
		finally { s.Cmd = null; s.Pct = 0; s.EstMs = 0; s.Unhold(); }
		int seen = Volatile.Read(ref s.AttnSeq);
		bool attn = seen > s.AttnAcked;
		if (attn) { s.AttnAcked = seen; s.Cancel = false; }
		r.Finish(err, attn);
		if (Server.Trace) Console.WriteLine($"[{s.Spid}] type {ty} done in {(DateTime.Now - s.ReqStart).TotalMilliseconds:0} ms{(err ? ": " + r.FirstError?.Message : "")}");
	}

	void Rpc(byte[] d, int p, Resp r)
	{
		r.Rpc = true;
		int nl = d[p] | d[p + 1] << 8; p += 2;
		string proc;
		if (nl == 0xFFFF) { int id = d[p] | d[p + 1] << 8; p += 2; proc = id == 10 ? "sp_executesql" : "procedure id " + id; }
		else { proc = Encoding.Unicode.GetString(d, p, nl * 2); p += nl * 2; }
		p += 2;
		var ps = new List<(string, string, object)>();
		// Parsing stops at the first RPC separator, so any further RPCs batched in the same
		// request are never run, unlike SQL Server, which runs each.
		while (p < d.Length && d[p] is not (0x80 or 0xFF or 0xFE))
		{
			// The status byte is skipped, so output parameters get no value back, unlike SQL
			// Server, which returns them after the call.
			int l = d[p++]; var name = Encoding.Unicode.GetString(d, p, l * 2); p += l * 2; p++;
			var (ty, v) = Param(d, ref p);
			ps.Add((name, ty, v));
		}
		// Only sp_executesql runs; any other name or procedure id fails with 2812, while SQL
		// Server runs stored procedures and other special ids such as sp_prepare.
		if (!proc.Equals("sp_executesql", Fn.OIC)) throw new TErr(2812, $"Could not find stored procedure '{proc}'.");
		if (ps.Count == 0) throw new TErr(201, "Procedure or function 'sp_executesql' expects parameter '@statement', which was not supplied.");
		var vars = Batch.ParseDecl(s, ps.Count > 1 ? ps[1].Item3 as string : null);
		var order = vars.Keys.ToList();
		for (int k = 2; k < ps.Count; k++)
		{
			var name = ps[k].Item1 != "" ? ps[k].Item1 : order.ElementAtOrDefault(k - 2);
			if (name == null) continue;
			if (!vars.TryGetValue(name, out var v)) vars[name] = v = new Var(ps[k].Item2, null);
			v.Val = ps[k].Item3;
		}
		var saved = s.Cur;
		try { new Batch(s, r, ps[0].Item3 as string ?? "", vars).Run(); }
		finally { if (s.Cur != saved && Catalog.Current(saved) && s.TranCount == 0) s.Use(saved.Name, r); }
	}

	static readonly DateTime D1900 = new(1900, 1, 1);

	/// <summary>One RPC parameter value: (T-SQL type, value as SQLite stores it).</summary>
	static (string, object) Param(byte[] d, ref int p)
	{
		byte t = d[p++];
		int q = p;
		long I(int n) { long v = n switch { 1 => d[q], 2 => BitConverter.ToInt16(d, q), 4 => BitConverter.ToInt32(d, q), _ => BitConverter.ToInt64(d, q) }; q += n; return v; }
		string Dt(DateTime x) => x.ToString(Fn.DtFmt, System.Globalization.CultureInfo.InvariantCulture);
		DateTime DtOld(int n) => n == 4 ? D1900.AddDays(BitConverter.ToUInt16(d, q)).AddMinutes(BitConverter.ToUInt16(d, q + 2))
			: D1900.AddDays(BitConverter.ToInt32(d, q)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(d, q + 4) / 0.3));
		byte[] Plp()
		{
			var ms = new MemoryStream();
			ulong tot = BitConverter.ToUInt64(d, q); q += 8;
			if (tot == ulong.MaxValue) return null;
			while (true) { int n = BitConverter.ToInt32(d, q); q += 4; if (n == 0) break; ms.Write(d, q, n); q += n; }
			return ms.ToArray();
		}
		(string, object) R(string ty, object v) => (ty, v);
		var res = Core();
		p = q;
		return res;
		(string, object) Core()
		{
		switch (t)
		{
			case 0x26: { int ml = d[q++], l = d[q++]; return l == 0 ? R(ml switch { 1 => "tinyint", 2 => "smallint", 8 => "bigint", _ => "int" }, null) : R(l switch { 1 => "tinyint", 2 => "smallint", 8 => "bigint", _ => "int" }, I(l)); }
			case 0x68: { q++; int l = d[q++]; return R("bit", l == 0 ? null : d[q++] != 0 ? 1L : 0L); }
			case 0x6D: { q++; int l = d[q++]; if (l == 0) return R("float", null); double v = l == 4 ? BitConverter.ToSingle(d, q) : BitConverter.ToDouble(d, q); q += l; return R("float", v); }
			case 0x6F: { q++; int l = d[q++]; if (l == 0) return R("datetime", null); var v = Dt(DtOld(l)); q += l; return R("datetime", v); }
			case 0x6A or 0x6C:
				{
					q++; int prec = d[q++], scale = d[q++], l = d[q++];
					if (l == 0) return R("decimal", null);
					bool pos = d[q] == 1;
					var mag = new BigInteger(d.AsSpan(q + 1, l - 1), isUnsigned: true);
					q += l;
					// Decimals become doubles, so digits beyond double precision are lost, unlike
					// SQL Server, which keeps decimal values exact.
					var v = (double)mag / Math.Pow(10, scale);
					return R($"decimal({prec},{scale})", pos ? v : -v);
				}
			case 0x28: { int l = d[q++]; if (l == 0) return R("date", null); int days = d[q] | d[q + 1] << 8 | d[q + 2] << 16; q += 3; return R("date", DateTime.MinValue.AddDays(days).ToString("yyyy-MM-dd")); }
			case 0x2A:
				{
					int scale = d[q++], l = d[q++];
					if (l == 0) return R("datetime2", null);
					long ticks = 0; for (int j = l - 4; j >= 0; j--) ticks = ticks << 8 | d[q + j];
					int days = d[q + l - 3] | d[q + l - 2] << 8 | d[q + l - 1] << 16;
					var v = DateTime.MinValue.AddDays(days).AddTicks(ticks * (long)Math.Pow(10, 7 - scale));
					q += l; return R("datetime2", Dt(v));
				}
			case 0x24: { q++; int l = d[q++]; if (l == 0) return R("uniqueidentifier", null); var g = new Guid(d.AsSpan(q, 16)); q += 16; return R("uniqueidentifier", g.ToString().ToUpperInvariant()); }
			case 0xA7 or 0xAF or 0xE7 or 0xEF or 0xA5 or 0xAD:
				{
					int ml = BitConverter.ToUInt16(d, q); q += 2;
					bool chr = t is not (0xA5 or 0xAD), uni = t is 0xE7 or 0xEF;
					if (chr) q += 5;
					byte[] raw;
					if (ml == 0xFFFF) raw = Plp();
					else { int l = BitConverter.ToUInt16(d, q); q += 2; if (l == 0xFFFF) raw = null; else { raw = d.AsSpan(q, l).ToArray(); q += l; } }
					string ty = (uni ? "nvarchar" : chr ? "varchar" : "varbinary") + (ml == 0xFFFF ? "(max)" : $"({Math.Max(1, uni ? ml / 2 : ml)})");
					if (raw == null) return R(ty, null);
					// Non-Unicode text is decoded as Latin-1 and the collation bytes skipped above
					// are ignored, unlike SQL Server, which uses the collation's code page.
					return R(ty, !chr ? raw : uni ? Encoding.Unicode.GetString(raw) : Encoding.Latin1.GetString(raw));
				}
			default: throw TErr.Unsup($"RPC parameter type 0x{t:X2}");
		}
		}
	}

	void Tm(byte[] d, int p, Resp r)
	{
		int t = d[p] | d[p + 1] << 8; p += 2;
		byte Flags() { if (t == 5) return 0; int nl = p < d.Length ? d[p++] : 0; p += nl * 2; return p < d.Length ? d[p] : (byte)0; }
		switch (t)
		{
			case 5: s.Begin(r); break;
			case 7: { var f = Flags(); if (s.TranCount > 0) { s.TranCount = 1; s.Commit(r); } if ((f & 1) != 0) s.Begin(r); break; }
			// A named rollback still rolls back the whole transaction here, and a savepoint
			// request (type 9) does nothing, unlike SQL Server, which creates the savepoint and
			// rolls back to it by name.
			case 8: { var f = Flags(); if (s.TranCount > 0) s.Rollback(r); if ((f & 1) != 0) s.Begin(r); break; }
			case 9: break;
			default: throw new TErr(8501, "Distributed transactions are not supported by the SQL Server stand-in.");
		}
		r.Done(0, null);
	}
}

/// <summary>Builds the tokens of one response and sends them as TDS packets.</summary>
class Resp
{
	readonly Conn c; readonly Session s;
	MemoryStream b = new(); BinaryWriter w;
	public bool Rpc; long lastDone = -1;
	public TErr FirstError;

	public Resp(Conn c, Session s) { this.c = c; this.s = s; w = new BinaryWriter(b); }

	void BVar(string x) { x ??= ""; w.Write((byte)x.Length); w.Write(Encoding.Unicode.GetBytes(x)); }
	void UsVar(string x) { x ??= ""; w.Write((ushort)x.Length); w.Write(Encoding.Unicode.GetBytes(x)); }

	public void Done(int cmd, long? count, int extra = 0)
	{
		w.Write((byte)(Rpc ? 0xFF : 0xFD)); lastDone = b.Position;
		w.Write((ushort)(1 | (count != null ? 0x10 : 0) | extra)); w.Write((ushort)cmd); w.Write(count ?? 0L);
	}

	public void Error(TErr e) { FirstError ??= e; for (var x = e; x != null; x = x.Next) Msg(0xAA, x.Num, x.Class, x.Message); }
	public void Info(int num, string msg) => Msg(0xAB, num, 0, msg);

	void Msg(byte tok, int num, int cls, string msg)
	{
		if (msg.Length > 4000) msg = msg.Substring(0, 4000);
		var srv = Server.Name;
		w.Write(tok); w.Write((ushort)(4 + 1 + 1 + 2 + msg.Length * 2 + 1 + srv.Length * 2 + 1 + 4));
		// The line number is always sent as 1, unlike SQL Server, which reports the line of the
		// batch that raised the message.
		w.Write(num); w.Write((byte)1); w.Write((byte)cls); UsVar(msg); BVar(srv); BVar(""); w.Write(1);
	}

	public void EnvDb(string nw, string old) => EnvStr(1, nw, old);
	public void EnvStr(int type, string nw, string old) { w.Write((byte)0xE3); w.Write((ushort)(3 + nw.Length * 2 + old.Length * 2)); w.Write((byte)type); BVar(nw); BVar(old); }
	public void EnvRaw(int type, byte[] nw, byte[] old) { w.Write((byte)0xE3); w.Write((ushort)(3 + nw.Length + old.Length)); w.Write((byte)type); w.Write((byte)nw.Length); w.Write(nw); w.Write((byte)old.Length); w.Write(old); }
	public void EnvTx(int type, long nw, long old) => EnvRaw(type, nw != 0 ? BitConverter.GetBytes(nw) : Array.Empty<byte>(), old != 0 ? BitConverter.GetBytes(old) : Array.Empty<byte>());

	public void LoginAck()
	{
		const string prog = "Microsoft SQL Server";
		w.Write((byte)0xAD); w.Write((ushort)(1 + 4 + 1 + prog.Length * 2 + 4));
		w.Write((byte)1); w.Write(new byte[] { 0x74, 0, 0, 4 }); BVar(prog); w.Write(new byte[] { 15, 0, 0x07, 0xD0 });
	}

	record Col(string T, bool Plp, int Scale);

	public void Rows(List<string> names, List<string> types, List<object[]> rows)
	{
		Norm(rows);
		w.Flush();
		long start = b.Position;
		try { RowsCore(names, types, rows); }
		catch { w.Flush(); if (b.Length >= start) b.SetLength(start); b.Position = b.Length; throw; }
	}

	/// <summary>Values built in C# (system views, RESTORE HEADERONLY) as SQLite would give them.</summary>
	public static void Norm(List<object[]> rows)
	{
		foreach (var r in rows)
			for (int k = 0; k < r.Length; k++)
				r[k] = r[k] switch
				{
					null => DBNull.Value, int or short or byte or sbyte or uint or ushort => Convert.ToInt64(r[k]), bool x => x ? 1L : 0L,
					float or decimal => Convert.ToDouble(r[k]), DateTime d => d.ToString(Fn.DtFmt), Guid g => g.ToString(), _ => r[k]
				};
	}

	void RowsCore(List<string> names, List<string> types, List<object[]> rows)
	{
		int n = names.Count;
		var cols = new Col[n];
		for (int k = 0; k < n; k++)
		{
			var ty = types[k]; int sc = 0; bool plp = false;
			if (ty == "nvarchar") plp = rows.Any(r => r[k] is not DBNull && Types.S(r[k]).Length > 4000);
			if (ty == "varbinary") plp = rows.Any(r => r[k] is byte[] x && x.Length > 8000);
			if (ty == "decimal")
				foreach (var r in rows)
					if (r[k] is not DBNull) { var m = Convert.ToDecimal(Fn.ToD(r[k])) / 1.000000000000000000000000000000000m; sc = Math.Min(10, Math.Max(sc, (decimal.GetBits(m)[3] >> 16) & 0xFF)); }
			cols[k] = new Col(ty, plp, sc);
		}
		w.Write((byte)0x81); w.Write((ushort)n);
		for (int k = 0; k < n; k++)
		{
			w.Write(0); w.Write((ushort)0x0009);
			var col = cols[k];
			switch (col.T)
			{
				case "int": w.Write(new byte[] { 0x26, 4 }); break;
				case "bigint": w.Write(new byte[] { 0x26, 8 }); break;
				case "smallint": w.Write(new byte[] { 0x26, 2 }); break;
				case "tinyint": w.Write(new byte[] { 0x26, 1 }); break;
				case "bit": w.Write(new byte[] { 0x68, 1 }); break;
				case "float": w.Write(new byte[] { 0x6D, 8 }); break;
				case "real": w.Write(new byte[] { 0x6D, 4 }); break;
				// Decimal columns always declare precision 38 and a scale taken from the data and
				// capped at 10, not the declared precision and scale that SQL Server sends.
				case "decimal": w.Write(new byte[] { 0x6A, 17, 38, (byte)col.Scale }); break;
				case "datetime": w.Write(new byte[] { 0x6F, 8 }); break;
				case "date": w.Write((byte)0x28); break;
				case "uniqueidentifier": w.Write(new byte[] { 0x24, 16 }); break;
				case "varbinary": w.Write((byte)0xA5); w.Write((ushort)(col.Plp ? 0xFFFF : 8000)); break;
				// Any other type, such as varchar or datetime2, is sent as nvarchar here, unlike
				// SQL Server, which sends each column with its own type.
				default: w.Write((byte)0xE7); w.Write((ushort)(col.Plp ? 0xFFFF : 8000)); w.Write(new byte[] { 0x09, 0x04, 0xD0, 0x00, 0x34 }); break;
			}
			BVar(names[k]);
		}
		foreach (var r in rows)
		{
			w.Write((byte)0xD1);
			for (int k = 0; k < n; k++) Val(cols[k], r[k]);
		}
		Done(0xC1, rows.Count);
	}

	static readonly DateTime D1900 = new(1900, 1, 1);

	void Val(Col col, object v)
	{
		bool nul = v is DBNull || v == null;
		switch (col.T)
		{
			case "int" or "bigint" or "smallint" or "tinyint":
				{
					int len = col.T switch { "int" => 4, "bigint" => 8, "smallint" => 2, _ => 1 };
					if (nul) { w.Write((byte)0); return; }
					long l = v is double dd ? (long)Math.Truncate(dd) : Convert.ToInt64(v);
					w.Write((byte)len); w.Write(BitConverter.GetBytes(l), 0, len); return;
				}
			case "bit": if (nul) w.Write((byte)0); else { w.Write((byte)1); w.Write((byte)(Fn.ToD(v) != 0 ? 1 : 0)); } return;
			case "float": if (nul) w.Write((byte)0); else { w.Write((byte)8); w.Write(Fn.ToD(v)); } return;
			case "real": if (nul) w.Write((byte)0); else { w.Write((byte)4); w.Write((float)Fn.ToD(v)); } return;
			case "decimal":
				{
					if (nul) { w.Write((byte)0); return; }
					var m = Convert.ToDecimal(Fn.ToD(v));
					var mag = new BigInteger(Math.Round(Math.Abs(m) * (decimal)Math.Pow(10, col.Scale))).ToByteArray();
					var buf = new byte[16]; Array.Copy(mag, buf, Math.Min(16, mag.Length));
					w.Write((byte)17); w.Write((byte)(m >= 0 ? 1 : 0)); w.Write(buf); return;
				}
			case "datetime" or "date":
				{
					if (nul) { w.Write((byte)0); return; }
					var dt = Fn.ToDate(v, s?.DateFormat ?? "dmy");
					if (col.T == "date") { int days = (dt.Date - DateTime.MinValue).Days; w.Write((byte)3); w.Write((byte)days); w.Write((byte)(days >> 8)); w.Write((byte)(days >> 16)); return; }
					int dd2 = (dt.Date - D1900).Days; long ticks = (long)Math.Round(dt.TimeOfDay.TotalMilliseconds * 0.3);
					if (ticks >= 25920000) { dd2++; ticks = 0; }
					w.Write((byte)8); w.Write(dd2); w.Write((uint)ticks); return;
				}
			case "uniqueidentifier": if (nul) w.Write((byte)0); else { w.Write((byte)16); w.Write(Guid.Parse(Types.S(v)).ToByteArray()); } return;
			case "varbinary": Var(nul ? null : v as byte[] ?? Encoding.Unicode.GetBytes(Types.S(v)), col.Plp); return;
			default: Var(nul ? null : Encoding.Unicode.GetBytes(Types.S(v)), col.Plp); return;
		}
	}

	void Var(byte[] x, bool plp)
	{
		if (!plp) { if (x == null) w.Write((ushort)0xFFFF); else { w.Write((ushort)x.Length); w.Write(x); } return; }
		if (x == null) { w.Write(ulong.MaxValue); return; }
		w.Write((ulong)x.Length);
		if (x.Length > 0) { w.Write(x.Length); w.Write(x); }
		w.Write(0);
	}

	/// <summary>Sends the whole packets built so far (used for RESTORE progress messages).</summary>
	public void Flush()
	{
		if (c == null) return;
		w.Flush();
		int n = (int)b.Length;
		if (n == 0) return;
		var all = b.ToArray();
		c.Send(all, 0, n, false);
		b = new MemoryStream(); b.Write(all, n, all.Length - n); w = new BinaryWriter(b);
		lastDone = lastDone >= n ? lastDone - n : -1;
	}

	public void Finish(bool err, bool attn = false)
	{
		w.Flush();
		int fin = (err ? 2 : 0) | (attn ? 0x20 : 0);
		if (Rpc && !attn)
		{
			w.Write((byte)0x79); w.Write(err ? 1 : 0);
			w.Write((byte)0xFE); w.Write((ushort)fin); w.Write((ushort)0); w.Write(0L);
		}
		else if (lastDone >= 0 && lastDone + 12 == b.Length && !attn)
		{
			var buf = b.GetBuffer();
			int st = (buf[lastDone] | buf[lastDone + 1] << 8) & ~1 | fin;
			buf[lastDone] = (byte)st; buf[lastDone + 1] = (byte)(st >> 8);
		}
		else { w.Write((byte)0xFD); w.Write((ushort)fin); w.Write((ushort)0); w.Write(0L); }
		w.Flush();
		if (c == null) return;
		var all = b.ToArray();
		c.Send(all, 0, all.Length, true);
	}
}
