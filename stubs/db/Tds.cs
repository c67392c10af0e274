// Stand-in for Microsoft SQL Server, the ERP's database server: the TDS 7.4 wire protocol subset that
// Mono's System.Data.SqlClient speaks (prelogin without encryption, login7, SQL batch and RPC
// sp_executesql), on 127.0.0.1. Each command goes to Engine, which runs it on SQLite.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using System.Threading;

/// <summary>
/// Serve handles each connection in a loop. ReadMessage joins packets until the end-of-message bit,
/// and the packet type picks the prelogin answer, Login, Batch or Rpc. Each of these builds its
/// token stream in a Writer, and Send splits the stream into 4096-byte packets. Batch and Rpc hand
/// the SQL to Engine.Execute and turn its Results into column metadata, rows and DONE tokens, or
/// into an ERROR token when Engine throws SqlError.
/// </summary>
static class Tds
{
    const int PacketSize = 4096;
    static readonly byte[] Collation = { 0x09, 0x04, 0xd0, 0x00, 0x34 };

    static void Main(string[] args)
    {
        var engine = new Engine(AppContext.BaseDirectory);
        var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
        listener.Start();
        Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + args[0]);
        while (true)
        {
            var client = listener.AcceptTcpClient();
            new Thread(() => Serve(client, engine)) { IsBackground = true }.Start();
        }
    }

    static void Serve(TcpClient client, Engine engine)
    {
        using (client)
        using (var s = client.GetStream())
        {
            try
            {
                while (true)
                {
                    var (type, data) = ReadMessage(s);
                    if (data == null) return;
                    var w = new Writer();
                    if (type == 0x12) w.Bytes(0x01, 0x00, 0x06, 0x00, 0x01, 0xff, 0x02);
                    else if (type == 0x10) Login(w, data);
                    else if (type == 0x01) Batch(w, engine, Encoding.Unicode.GetString(data, AllHeadersLength(data), data.Length - AllHeadersLength(data)));
                    else if (type == 0x03) Rpc(w, engine, data);
                    else continue;
                    Send(s, w.ToArray());
                }
            }
            catch (IOException) { }
        }
    }

    static (byte, byte[]) ReadMessage(Stream s)
    {
        var body = new MemoryStream();
        while (true)
        {
            var h = ReadExact(s, 8);
            if (h == null) return (0, null);
            body.Write(ReadExact(s, ((h[2] << 8) | h[3]) - 8));
            if ((h[1] & 0x01) != 0) return (h[0], body.ToArray());
        }
    }

    static byte[] ReadExact(Stream s, int n)
    {
        var b = new byte[n];
        for (int got = 0, r; got < n; got += r)
            if ((r = s.Read(b, got, n - got)) == 0) return null;
        return b;
    }

    static void Send(Stream s, byte[] payload)
    {
        byte id = 1;
        for (int off = 0; ; off += PacketSize - 8)
        {
            int len = Math.Min(PacketSize - 8, payload.Length - off);
            bool last = off + len >= payload.Length;
            var h = new byte[] { 0x04, (byte)(last ? 0x01 : 0x00), (byte)((len + 8) >> 8), (byte)(len + 8), 0, 0, id++, 0 };
            s.Write(h, 0, 8);
            s.Write(payload, off, len);
            if (last) break;
        }
    }

    static int AllHeadersLength(byte[] d) => BitConverter.ToInt32(d, 0);

    static void Login(Writer w, byte[] d)
    {
        // Login reads the database name but checks no user or password, so every login succeeds,
        // unlike SQL Server, which refuses bad credentials.
        string db = Encoding.Unicode.GetString(d, BitConverter.ToUInt16(d, 68), BitConverter.ToUInt16(d, 70) * 2);
        var env = new Writer();
        env.U8(1); env.BVarChar(db); env.BVarChar("master");
        w.U8(0xe3); w.U16(env.Length); w.Bytes(env.ToArray());
        w.Bytes(0xe3, 0x08, 0x00, 0x07, 0x05); w.Bytes(Collation); w.U8(0);
        var ack = new Writer();
        ack.Bytes(0x01, 0x74, 0x00, 0x00, 0x04); ack.BVarChar("Microsoft SQL Server"); ack.Bytes(0x0c, 0x00, 0x07, 0xd0);
        w.U8(0xad); w.U16(ack.Length); w.Bytes(ack.ToArray());
        var size = new Writer();
        size.U8(4); size.BVarChar(PacketSize.ToString()); size.BVarChar(PacketSize.ToString());
        w.U8(0xe3); w.U16(size.Length); w.Bytes(size.ToArray());
        Done(w, 0xfd, 0, 0, 0);
    }

    static void Batch(Writer w, Engine engine, string sql)
    {
        try
        {
            var results = engine.Execute(sql, new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase));
            for (int i = 0; i < results.Count; i++)
                WriteResult(w, results[i], 0xfd, i < results.Count - 1);
        }
        catch (SqlError e) { Error(w, e); Done(w, 0xfd, 0x02, 0xc1, 0); }
    }

    static void Rpc(Writer w, Engine engine, byte[] d)
    {
        var r = new Reader(d, AllHeadersLength(d));
        // Only the numbered form of RPC is read. A procedure called by name throws IOException,
        // which ends the connection, where SQL Server would run the call.
        if (r.U16() == 0xffff) r.U16(); else throw new IOException("RPC by name is not supported");
        r.U16();
        string sql = null;
        var pars = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        for (int n = 0; !r.End; n++)
        {
            string name = r.BVarChar();
            r.U8();
            object value = r.Value();
            // The second parameter, sp_executesql's declaration list, is skipped, so each value
            // keeps the type it was sent with instead of the declared type SQL Server would
            // convert it to.
            if (n == 0) sql = (string)value;
            else if (n > 1) pars[name.TrimStart('@')] = value;
        }
        try
        {
            foreach (var result in engine.Execute(sql, pars))
                WriteResult(w, result, 0xff, true);
            w.Bytes(0x79, 0, 0, 0, 0);
            Done(w, 0xfe, 0, 0xe0, 0);
        }
        catch (SqlError e) { Error(w, e); Done(w, 0xfe, 0x02, 0xe0, 0); }
    }

    static void WriteResult(Writer w, Result res, byte done, bool more)
    {
        if (res.Columns == null) { Done(w, done, (ushort)(0x10 | (more ? 1 : 0)), 0xc5, res.RowCount); return; }
        w.U8(0x81); w.U16(res.Columns.Count);
        foreach (var c in res.Columns)
        {
            w.U32(0); w.U16(0x09);
            switch (c.Type)
            {
                case SqlType.Int: w.Bytes(0x26, 4); break;
                case SqlType.BigInt: w.Bytes(0x26, 8); break;
                case SqlType.Bit: w.Bytes(0x68, 1); break;
                case SqlType.Float: w.Bytes(0x6d, 8); break;
                case SqlType.DateTime: w.Bytes(0x6f, 8); break;
                case SqlType.Decimal: w.Bytes(0x6a, 17, 38, (byte)c.Scale); break;
                default: w.U8(0xe7); w.U16(8000); w.Bytes(Collation); break;
            }
            w.BVarChar(c.Name);
        }
        foreach (var row in res.Rows)
        {
            w.U8(0xd1);
            for (int i = 0; i < row.Length; i++) WriteValue(w, res.Columns[i], row[i]);
        }
        Done(w, done, (ushort)(0x10 | (more ? 1 : 0)), 0xc1, res.Rows.Count);
    }

    static void WriteValue(Writer w, Column c, object v)
    {
        if (v == null || v is DBNull) { if (c.Type == SqlType.NVarChar) w.U16(0xffff); else w.U8(0); return; }
        var inv = CultureInfo.InvariantCulture;
        switch (c.Type)
        {
            case SqlType.Int: w.U8(4); w.Bytes(BitConverter.GetBytes(Convert.ToInt32(v, inv))); break;
            case SqlType.BigInt: w.U8(8); w.Bytes(BitConverter.GetBytes(Convert.ToInt64(v, inv))); break;
            case SqlType.Bit: w.U8(1); w.U8((byte)(Convert.ToDouble(v, inv) != 0 ? 1 : 0)); break;
            case SqlType.Float: w.U8(8); w.Bytes(BitConverter.GetBytes(Convert.ToDouble(v, inv))); break;
            case SqlType.DateTime:
                if (!DateTime.TryParse(Convert.ToString(v, inv), inv, DateTimeStyles.None, out var t)) { w.U8(0); break; }
                w.U8(8);
                w.Bytes(BitConverter.GetBytes((int)(t.Date - new DateTime(1900, 1, 1)).TotalDays));
                w.Bytes(BitConverter.GetBytes((uint)Math.Round(t.TimeOfDay.TotalMilliseconds * 0.3)));
                break;
            case SqlType.Decimal:
                var m = new BigInteger(Math.Round(Convert.ToDecimal(v, inv) * (decimal)Math.Pow(10, c.Scale)));
                var mag = BigInteger.Abs(m).ToByteArray();
                w.U8(17); w.U8((byte)(m.Sign < 0 ? 0 : 1));
                for (int i = 0; i < 16; i++) w.U8(i < mag.Length ? mag[i] : (byte)0);
                break;
            default:
                var s = Convert.ToString(v, inv);
                w.U16(s.Length * 2); w.Bytes(Encoding.Unicode.GetBytes(s));
                break;
        }
    }

    static void Error(Writer w, SqlError e)
    {
        var t = new Writer();
        // Every error goes out with state 1 and class 16 whatever its number, while SQL Server
        // reports each error's own severity.
        t.Bytes(BitConverter.GetBytes(e.Number)); t.U8(1); t.U8(16);
        t.U16(e.Message.Length); t.Bytes(Encoding.Unicode.GetBytes(e.Message));
        t.BVarChar("standin"); t.BVarChar(""); t.Bytes(BitConverter.GetBytes(1));
        w.U8(0xaa); w.U16(t.Length); w.Bytes(t.ToArray());
    }

    static void Done(Writer w, byte token, ushort status, ushort cmd, long rows)
    {
        w.U8(token); w.U16(status); w.U16(cmd); w.Bytes(BitConverter.GetBytes(rows));
    }

    class Writer
    {
        readonly MemoryStream m = new MemoryStream();
        public int Length => (int)m.Length;
        public void U8(int b) => m.WriteByte((byte)b);
        public void U16(int v) { U8(v); U8(v >> 8); }
        public void U32(int v) { U16(v); U16(v >> 16); }
        public void Bytes(params byte[] b) => m.Write(b, 0, b.Length);
        public void BVarChar(string s) { U8(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        public byte[] ToArray() => m.ToArray();
    }

    class Reader
    {
        readonly byte[] d;
        int p;
        public Reader(byte[] data, int start) { d = data; p = start; }
        public bool End => p >= d.Length;
        public int U8() => d[p++];
        public int U16() { p += 2; return BitConverter.ToUInt16(d, p - 2); }
        byte[] Take(int n) { var b = new byte[n]; Array.Copy(d, p, b, 0, n); p += n; return b; }
        public string BVarChar() => Encoding.Unicode.GetString(Take(U8() * 2));

        // One RPC parameter's TYPE_INFO and value, as a .NET value (null for NULL).
        public object Value()
        {
            int type = U8();
            switch (type)
            {
                case 0xe7:
                case 0xef:
                    bool max = U16() == 0xffff; Take(5);
                    if (max) return Plp();
                    int len = U16();
                    return len == 0xffff ? null : Encoding.Unicode.GetString(Take(len));
                case 0x63:
                    p += 4; Take(5);
                    int tlen = BitConverter.ToInt32(Take(4), 0);
                    return tlen < 0 ? null : Encoding.Unicode.GetString(Take(tlen));
                case 0xf1:
                    if (U8() != 0) { BVarChar(); BVarChar(); U16(); Take(U16() * 2); }
                    var xml = Plp();
                    return xml == null ? null : xml.TrimStart('\uFEFF');
                case 0x26:
                    U8(); int ilen = U8();
                    if (ilen == 0) return null;
                    var ib = Take(ilen);
                    return ilen == 1 ? ib[0] : ilen == 2 ? BitConverter.ToInt16(ib, 0) : ilen == 4 ? BitConverter.ToInt32(ib, 0) : (object)BitConverter.ToInt64(ib, 0);
                case 0x68:
                    U8(); return U8() == 0 ? null : (object)(U8() != 0);
                case 0x6a:
                case 0x6c:
                    U8(); U8(); int scale = U8(); int dlen = U8();
                    if (dlen == 0) return null;
                    int sign = U8();
                    var mag = Take(dlen - 1);
                    var big = new BigInteger(mag, isUnsigned: true);
                    var dec = (decimal)big / (decimal)Math.Pow(10, scale);
                    return sign == 1 ? dec : -dec;
                case 0x6d:
                    U8(); int flen = U8();
                    return flen == 0 ? null : flen == 4 ? BitConverter.ToSingle(Take(4), 0) : (object)BitConverter.ToDouble(Take(8), 0);
                case 0x6f:
                    U8(); int tl = U8();
                    if (tl == 0) return null;
                    var days = BitConverter.ToInt32(Take(4), 0);
                    var ticks = BitConverter.ToUInt32(Take(4), 0);
                    return new DateTime(1900, 1, 1).AddDays(days).AddMilliseconds(ticks / 0.3);
                default:
                    throw new IOException("unsupported parameter type 0x" + type.ToString("x2"));
            }
        }

        string Plp()
        {
            ulong total = BitConverter.ToUInt64(Take(8), 0);
            if (total == ulong.MaxValue) return null;
            var sb = new MemoryStream();
            for (int n; (n = BitConverter.ToInt32(Take(4), 0)) != 0;) sb.Write(Take(n));
            return Encoding.Unicode.GetString(sb.ToArray());
        }
    }
}
