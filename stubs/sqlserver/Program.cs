// Stand-in for SQL Server, for tests and development only (not the real thing): speaks the part of
// TDS 7.x that System.Data.SqlClient uses and hands each statement, with its parameters, to PostgreSQL.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Npgsql;
using NpgsqlTypes;

static class Program
{
    static void Main(string[] args)
    {
        int port = int.Parse(args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("STANDIN_PORT") ?? "56144");
        string pg = args.Length > 1 ? args[1] : Environment.GetEnvironmentVariable("STANDIN_PG")
            ?? "Host=/var/run/postgresql;Database=packaging_logger;Username=" + Environment.UserName;
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{port}");
        while (true)
        {
            var client = listener.AcceptTcpClient();
            new Thread(() => new Session(client, pg).Run()) { IsBackground = true }.Start();
        }
    }
}

class Session
{
    const int PacketSize = 4096;
    const byte Done = 0xFD, DoneProc = 0xFE, DoneInProc = 0xFF;
    const ushort More = 0x01, Err = 0x02, Count = 0x10, Attn = 0x20;
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // SQL_Latin1_General_CP1_CI_AS
    static readonly byte[] Version = { 15, 0, 0x07, 0xD0 };
    // DATEDIFF's datepart is a bare word in T-SQL; PostgreSQL's datediff (stubs/start-db.sh) takes it as text.
    static readonly Regex DatePart = new Regex(@"\bdatediff\s*\(\s*(\w+)\s*,", RegexOptions.IgnoreCase);
    readonly TcpClient client;
    readonly NetworkStream net;
    readonly NpgsqlConnection pg;
    readonly MemoryStream buf = new MemoryStream();
    readonly BinaryWriter w;

    public Session(TcpClient c, string pgConn)
    {
        client = c; net = c.GetStream(); pg = new NpgsqlConnection(pgConn); w = new BinaryWriter(buf);
    }

    public void Run()
    {
        try
        {
            for (byte[] msg; (msg = ReadMessage(out byte type)) != null; Send())
            {
                try
                {
                    switch (type)
                    {
                        case 0x12: PreLogin(); break;
                        case 0x10: Login(msg); break;
                        case 0x01: Execute(Text(msg, Headers(msg), msg.Length - Headers(msg)), new List<NpgsqlParameter>(), false); break;
                        case 0x03: Rpc(msg); break;
                        case 0x06: EndToken(Done, Attn, 0, 0); break;
                        default: throw new NotSupportedException($"TDS request type 0x{type:X2}");
                    }
                }
                catch (Exception e) when (e is not IOException)
                {
                    Error(e.Message); EndToken(Done, Err, 0, 0);
                }
            }
        }
        catch (Exception e) { Console.WriteLine("connection ended: " + e.Message); }
        finally { pg.Dispose(); client.Close(); }
    }

    // A request: the bodies of its packets up to the one with the end-of-message status bit.
    byte[] ReadMessage(out byte type)
    {
        var msg = new MemoryStream();
        var h = new byte[8];
        do
        {
            if (net.ReadAtLeast(h, 8, false) < 8) { type = 0; return null; }
            type = h[0];
            var body = new byte[(h[2] << 8 | h[3]) - 8];
            if (net.ReadAtLeast(body, body.Length, false) < body.Length) return null;
            msg.Write(body);
        } while ((h[1] & 1) == 0);
        return msg.ToArray();
    }

    // Sends the tokens written so far as a response (type 0x04), in packets of at most PacketSize.
    void Send()
    {
        byte[] data = buf.ToArray();
        buf.SetLength(0);
        byte id = 1;
        for (int pos = 0; pos < data.Length; )
        {
            int n = Math.Min(PacketSize - 8, data.Length - pos);
            var p = new byte[n + 8];
            p[0] = 0x04; p[1] = (byte)(pos + n == data.Length ? 1 : 0);
            p[2] = (byte)((n + 8) >> 8); p[3] = (byte)(n + 8); p[6] = id++;
            Array.Copy(data, pos, p, 8, n);
            net.Write(p);
            pos += n;
        }
    }

    void PreLogin()
    {
        // VERSION, ENCRYPTION = ENCRYPT_NOT_SUP, INSTOPT, THREADID, MARS = off; offsets are big-endian.
        byte[][] options = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
        int offset = options.Length * 5 + 1;
        for (int i = 0; i < options.Length; i++)
        {
            int len = options[i].Length;
            w.Write(new[] { (byte)i, (byte)(offset >> 8), (byte)offset, (byte)(len >> 8), (byte)len });
            offset += len;
        }
        w.Write((byte)0xFF);
        foreach (var o in options) w.Write(o);
    }

    void Login(byte[] p)
    {
        uint tds = Math.Min(BitConverter.ToUInt32(p, 4), 0x74000004u); // credentials are not checked
        pg.Open();
        // The database named in the login record is never read. The reply always names the
        // PostgreSQL database, whereas SQL Server switches to the database the client asks for.
        EnvChange(1, pg.Database, "master");
        w.Write((byte)0xE3); w.Write((ushort)8); w.Write((byte)7); // SQL collation
        w.Write((byte)5); w.Write(Collation); w.Write((byte)0);
        EnvChange(4, PacketSize.ToString(), PacketSize.ToString());
        const string name = "SQL Server stand-in";
        w.Write((byte)0xAD); w.Write((ushort)(10 + name.Length * 2)); w.Write((byte)1);
        w.Write(new[] { (byte)(tds >> 24), (byte)(tds >> 16), (byte)(tds >> 8), (byte)tds });
        BVarChar(name); w.Write(Version);
        EndToken(Done, 0, 0, 0);
    }

    // sp_executesql: @stmt, @params (declarations, ignored), then the parameters themselves.
    void Rpc(byte[] p)
    {
        int i = Headers(p);
        int nameLen = BitConverter.ToUInt16(p, i);
        string proc = nameLen == 0xFFFF ? (BitConverter.ToUInt16(p, i + 2) == 10 ? "sp_executesql" : "ProcID " + BitConverter.ToUInt16(p, i + 2))
            : Text(p, i + 2, nameLen * 2);
        i += nameLen == 0xFFFF ? 4 : 2 + nameLen * 2;
        i += 2; // option flags
        // Only sp_executesql runs here, while SQL Server accepts any procedure name or ProcID.
        if (!proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase)) throw new NotSupportedException("procedure " + proc);
        string sql = null;
        var ps = new List<NpgsqlParameter>();
        for (int n = 0; i < p.Length; n++)
        {
            string name = Text(p, i + 1, p[i] * 2);
            i += 1 + name.Length * 2 + 1; // name, status flags
            string value = ReadValue(p, ref i);
            // Values go to PostgreSQL as untyped text rather than with the SQL Server types the
            // client declared.
            if (n == 0) sql = value;
            else if (n > 1) ps.Add(new NpgsqlParameter(name.TrimStart('@'), NpgsqlDbType.Unknown) { Value = (object)value ?? DBNull.Value });
        }
        Execute(sql, ps, true);
    }

    // TYPE_INFO and value of a parameter, the value as text (null for NULL).
    static string ReadValue(byte[] p, ref int i)
    {
        byte type = p[i++];
        int len;
        switch (type)
        {
            case 0x26: // INTN
                i++;
                len = p[i++];
                i += len;
                return len == 0 ? null : Int(p, i - len, len);
            case 0x30: case 0x34: case 0x38: case 0x7F: // INT1, INT2, INT4, INT8
                len = type == 0x30 ? 1 : type == 0x34 ? 2 : type == 0x38 ? 4 : 8;
                i += len;
                return Int(p, i - len, len);
            case 0xE7: case 0xEF: case 0xA7: case 0xAF: // NVARCHAR, NCHAR, VARCHAR, CHAR
                Encoding enc = type >= 0xE7 ? Encoding.Unicode : Encoding.Latin1;
                bool plp = BitConverter.ToUInt16(p, i) == 0xFFFF;
                i += 2 + 5; // max length, collation
                if (plp)
                {
                    bool isNull = BitConverter.ToUInt64(p, i) == ulong.MaxValue;
                    i += 8;
                    if (isNull) return null;
                    var chunks = new MemoryStream();
                    for (int c; (c = BitConverter.ToInt32(p, i)) != 0; i += 4 + c) chunks.Write(p, i + 4, c);
                    i += 4;
                    return enc.GetString(chunks.ToArray());
                }
                len = BitConverter.ToUInt16(p, i);
                i += 2;
                if (len == 0xFFFF) return null;
                i += len;
                return enc.GetString(p, i - len, len);
            default:
                // Only integer and character parameters are read here. SQL Server also accepts
                // dates, decimals, binary and other types, but here they fail the request.
                throw new NotSupportedException($"parameter type 0x{type:X2}");
        }
    }

    static string Int(byte[] p, int i, int len) =>
        (len == 1 ? p[i] : len == 2 ? BitConverter.ToInt16(p, i) : len == 4 ? BitConverter.ToInt32(p, i) : BitConverter.ToInt64(p, i)).ToString();

    void Execute(string sql, List<NpgsqlParameter> ps, bool rpc)
    {
        byte done = rpc ? DoneInProc : Done;
        try
        {
            // Apart from DATEDIFF, the statement reaches PostgreSQL unchanged. T-SQL syntax that
            // PostgreSQL rejects therefore fails here, even though SQL Server would run it.
            using var cmd = new NpgsqlCommand(DatePart.Replace(sql, "datediff('$1',"), pg);
            cmd.Parameters.AddRange(ps.ToArray());
            int affected;
            using (var r = cmd.ExecuteReader())
            {
                do
                {
                    if (r.FieldCount == 0) continue;
                    char[] kinds = ColMetadata(r);
                    long rows = 0;
                    for (; r.Read(); rows++) Row(r, kinds);
                    EndToken(done, More | Count, 0xC1, rows); // 0xC1: SELECT
                } while (r.NextResult());
                r.Close();
                affected = r.RecordsAffected;
            }
            if (affected >= 0) EndToken(done, (ushort)(rpc ? More | Count : Count), 0, affected);
            else if (!rpc) EndToken(Done, 0, 0, 0);
            if (rpc) { w.Write((byte)0x79); w.Write(0); EndToken(DoneProc, 0, 0, 0); } // RETURNSTATUS 0
        }
        catch (Exception e)
        {
            Error((e as PostgresException)?.MessageText ?? e.Message);
            EndToken(rpc ? DoneProc : Done, Err, 0, 0);
        }
    }

    // Column kinds: '4'/'8' INTN, 'd' DATETIMN, 's' NVARCHAR(4000).
    char[] ColMetadata(NpgsqlDataReader r)
    {
        var kinds = new char[r.FieldCount];
        w.Write((byte)0x81); w.Write((ushort)r.FieldCount);
        for (int i = 0; i < kinds.Length; i++)
        {
            // Every column that is neither an integer nor a timestamp goes out as NVARCHAR text.
            // Decimal, float, bit and binary columns thus reach the client as strings, whereas SQL
            // Server sends their own types.
            kinds[i] = r.GetDataTypeName(i) switch
            {
                "smallint" or "integer" => '4',
                "bigint" => '8',
                "timestamp without time zone" or "timestamp with time zone" or "date" => 'd',
                _ => 's'
            };
            w.Write(0u); w.Write((ushort)1); // user type, flags: nullable
            if (kinds[i] == 's') { w.Write((byte)0xE7); w.Write((ushort)8000); w.Write(Collation); }
            else { w.Write(kinds[i] == 'd' ? (byte)0x6F : (byte)0x26); w.Write((byte)(kinds[i] == '4' ? 4 : 8)); }
            BVarChar(r.GetName(i));
        }
        return kinds;
    }

    void Row(NpgsqlDataReader r, char[] kinds)
    {
        w.Write((byte)0xD1);
        for (int i = 0; i < kinds.Length; i++)
        {
            if (r.IsDBNull(i)) { if (kinds[i] == 's') w.Write((ushort)0xFFFF); else w.Write((byte)0); continue; }
            switch (kinds[i])
            {
                case '4': w.Write((byte)4); w.Write(Convert.ToInt32(r.GetValue(i))); break;
                case '8': w.Write((byte)8); w.Write(Convert.ToInt64(r.GetValue(i))); break;
                case 'd': // days since 1900-01-01, then 1/300 seconds since midnight
                    DateTime d = r.GetFieldValue<DateTime>(i);
                    if (d.Kind == DateTimeKind.Utc) d = d.ToLocalTime();
                    int days = (d.Date - new DateTime(1900, 1, 1)).Days;
                    long ticks = (long)Math.Round(d.TimeOfDay.Ticks * 3 / 100000.0);
                    if (ticks >= 300L * 86400) { days++; ticks -= 300L * 86400; }
                    w.Write((byte)8); w.Write(days); w.Write((uint)ticks);
                    break;
                default:
                    byte[] s = Encoding.Unicode.GetBytes(Convert.ToString(r.GetValue(i), CultureInfo.InvariantCulture));
                    w.Write((ushort)s.Length); w.Write(s);
                    break;
            }
        }
    }

    void EndToken(byte token, ushort status, ushort curCmd, long rows)
    {
        w.Write(token); w.Write(status); w.Write(curCmd); w.Write(rows);
    }

    void Error(string message)
    {
        const string server = "standin";
        w.Write((byte)0xAA); w.Write((ushort)(14 + (message.Length + server.Length) * 2));
        w.Write(50000); w.Write((byte)1); w.Write((byte)16); // number, state, class
        w.Write((ushort)message.Length); w.Write(Encoding.Unicode.GetBytes(message));
        BVarChar(server); BVarChar(""); w.Write(1); // procedure, line
    }

    void EnvChange(byte type, string now, string before)
    {
        w.Write((byte)0xE3); w.Write((ushort)(3 + (now.Length + before.Length) * 2)); w.Write(type);
        BVarChar(now); BVarChar(before);
    }

    void BVarChar(string s) { w.Write((byte)s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }
    static int Headers(byte[] p) => BitConverter.ToInt32(p, 0); // ALL_HEADERS total length
    static string Text(byte[] p, int i, int n) => Encoding.Unicode.GetString(p, i, n);
}
