// SQL Server stand-in for this machine — NOT part of the product.
// No SQL Server runs here, so this small program listens on a loopback port, speaks the part of TDS 7.4 that
// Mono's System.Data.SqlClient uses (PRELOGIN without encryption, LOGIN7, RPC calls of stored procedures,
// SQL batches, transaction-manager begin/commit/rollback, attention) and hands every call on to MariaDB
// through MySqlConnector: user, password and database come from the client's login, one MariaDB connection per
// client connection; a stored procedure becomes CALL name(...) with parameters matched by name without '@'.
//
// Usage: dotnet run --project stubs/SqlServer -- <port> [MariaDB server part of a MySqlConnector connection string]
//   or   dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServerStandIn.dll 14330
//   MariaDB is reached via /run/mysqld/mysqld.sock if it exists, else 127.0.0.1:3306, or as the second argument
//   says, e.g. "Server=127.0.0.1;Port=3307".
using System.Collections.Concurrent;
using System.Data;
using System.Net;
using System.Net.Sockets;
using System.Text;
using MySqlConnector;

namespace SqlServerStandIn;

static class Program
{
    public static string Backend = File.Exists("/run/mysqld/mysqld.sock")
        ? "Server=/run/mysqld/mysqld.sock;Protocol=Unix" : "Server=127.0.0.1;Port=3306";

    static int Main(string[] args)
    {
        if (args.Length < 1 || !int.TryParse(args[0], out int port))
        {
            Console.Error.WriteLine("usage: SqlServerStandIn <port> [MariaDB server connection string part]");
            return 2;
        }
        if (args.Length > 1) Backend = args[1];
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine($"SQL Server stand-in on 127.0.0.1:{port}, MariaDB at {Backend}");
        while (true)
        {
            var client = listener.AcceptTcpClient();
            new Thread(() => new Session(client).Run()) { IsBackground = true }.Start();
        }
    }
}

/// <summary>One client connection and its MariaDB connection.</summary>
sealed class Session(TcpClient client)
{
    readonly NetworkStream net = client.GetStream();
    int packetSize = 4096;
    MySqlConnection? db;
    MySqlTransaction? tx;
    long txId;
    readonly BlockingCollection<(byte, byte, byte[])> inbox = [];
    volatile MySqlCommand? running;
    readonly Dictionary<string, List<string>> procedures = new(StringComparer.OrdinalIgnoreCase);

    public void Run()
    {
        new Thread(ReadLoop) { IsBackground = true }.Start();
        try
        {
            foreach (var (type, status, msg) in inbox.GetConsumingEnumerable())
            {
                if ((status & 0x02) != 0) continue;                 // client asked to ignore this message
                var w = new TdsWriter();
                switch (type)
                {
                    case 0x12: PreLogin(w); break;
                    case 0x10: if (!Login(msg, w)) { Send(w); return; } break;
                    case 0x01: Execute(Encoding.Unicode.GetString(msg, BitConverter.ToInt32(msg, 0),
                                   msg.Length - BitConverter.ToInt32(msg, 0)), CommandType.Text, [], false, w); break;
                    case 0x03: Rpc(msg, w); break;
                    case 0x0E: TransactionManager(msg, w); break;
                    case 0x06: w.Done(0xFD, 0x20, 0, 0); break;        // attention: acknowledge after the request's end
                    default: throw new NotSupportedException($"TDS message type 0x{type:X2}");
                }
                Send(w);
            }
        }
        catch (Exception e) when (e is IOException or SocketException) { }
        catch (Exception e) { Console.Error.WriteLine(e); }
        finally
        {
            client.Dispose();
            db?.Dispose();                                          // rolls back an open transaction
        }
    }

    /// <summary>Reads client messages as they come, so that an attention can cancel the running command.</summary>
    void ReadLoop()
    {
        try
        {
            while (true)
            {
                var m = Read();
                if (m.Item1 == 0x06) running?.Cancel();
                inbox.Add(m);
            }
        }
        catch (Exception) { running?.Cancel(); }                     // connection closed
        finally { inbox.CompleteAdding(); }
    }

    /// <summary>Reads one message (all its packets); returns its type, first packet status and payload.</summary>
    (byte, byte, byte[]) Read()
    {
        var data = new MemoryStream();
        var h = new byte[8];
        byte type = 0, status = 0, last;
        bool first = true;
        do
        {
            net.ReadExactly(h);
            if (first) { type = h[0]; status = h[1]; first = false; }
            last = h[1];
            var body = new byte[(h[2] << 8 | h[3]) - 8];
            net.ReadExactly(body);
            data.Write(body);
        } while ((last & 1) == 0);
        return (type, status, data.ToArray());
    }

    /// <summary>Sends a tabular response in packets of the negotiated size.</summary>
    void Send(TdsWriter w)
    {
        var payload = w.ToArray();
        int chunk = packetSize - 8, id = 1;
        for (int at = 0; at < payload.Length || at == 0; at += chunk)
        {
            int n = Math.Min(chunk, payload.Length - at);
            bool last = at + n >= payload.Length;
            net.Write([0x04, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0x33, (byte)id++, 0]);
            net.Write(payload, at, n);
            if (last) break;
        }
    }

    static void PreLogin(TdsWriter w)
    {
        // Options VERSION, ENCRYPTION (2 = not supported: no TLS), INSTOPT, MARS (off); then their data.
        byte[] opts = [0, 1, 2, 4];
        byte[] lens = [6, 1, 1, 1];
        int offset = opts.Length * 5 + 1;
        for (int i = 0; i < opts.Length; i++)
        {
            w.Write(opts[i]); w.Write((byte)(offset >> 8)); w.Write((byte)offset); w.Write((byte)0); w.Write(lens[i]);
            offset += lens[i];
        }
        w.Write((byte)0xFF);
        w.Write(new byte[] { 11, 0, 0x0B, 0xB8, 0, 0, 2, 0, 0 });
    }

    bool Login(byte[] m, TdsWriter w)
    {
        string Field(int at) => Encoding.Unicode.GetString(m, BitConverter.ToUInt16(m, at), BitConverter.ToUInt16(m, at + 2) * 2);
        string user = Field(40), database = Field(68);
        var pw = Encoding.Unicode.GetBytes(Field(44));
        for (int i = 0; i < pw.Length; i++) { int x = pw[i] ^ 0xA5; pw[i] = (byte)(x << 4 | x >> 4); }
        int requested = BitConverter.ToInt32(m, 8);
        var cs = new MySqlConnectionStringBuilder(Program.Backend)
        {
            UserID = user, Password = Encoding.Unicode.GetString(pw), Database = database, AllowUserVariables = true
        };
        try
        {
            db = new MySqlConnection(cs.ConnectionString);
            db.Open();
        }
        catch (Exception e)
        {
            w.Error(18456, $"Login failed for user '{user}'. {e.Message}");
            w.Done(0xFD, 0x02, 0, 0);
            return false;
        }
        w.EnvChange(1, db.Database, "master");
        w.EnvChange(7, TdsWriter.Collation, []);
        if (requested >= 512 && requested <= 32767) packetSize = requested;
        w.EnvChange(4, packetSize.ToString(), "4096");
        w.Token(0xAD, () =>                                           // LOGINACK: TDS 7.4, "SQL Server" 11.0
        {
            w.Write((byte)1); w.Write(new byte[] { 0x74, 0, 0, 4 }); w.BStr("Microsoft SQL Server");
            w.Write(new byte[] { 11, 0, 0x0B, 0xB8 });
        });
        w.Done(0xFD, 0, 0, 0);
        return true;
    }

    void Rpc(byte[] msg, TdsWriter w)
    {
        var r = TdsReader.AfterHeaders(msg);
        int nameLen = r.U16();
        string name = nameLen == 0xFFFF ? (r.U16() == 10 ? "sp_executesql" : "unsupported system procedure")
            : r.Str(nameLen);
        r.U16();                                                     // option flags
        var ps = new List<Param>();
        try
        {
            while (r.More) ps.Add(r.Param());
        }
        catch (Exception e)
        {
            w.Error(50000, e.Message);
            w.Done(0xFE, 0x02, 0xE0, 0);
            return;
        }
        name = name.Replace("[", "").Replace("]", "");
        if (name.StartsWith("dbo.", StringComparison.OrdinalIgnoreCase)) name = name[4..];
        if (name.Equals("sp_reset_connection", StringComparison.OrdinalIgnoreCase))
            w.Done(0xFE, 0, 0xE0, 0);
        else if (name == "sp_executesql")                              // @stmt, @params, then the parameters
            Execute((string)ps[0].Value!, CommandType.Text, ps.Skip(2).ToList(), true, w);
        else
            Execute(name, CommandType.StoredProcedure, ps, true, w);
    }

    /// <summary>Runs a batch or procedure on MariaDB and writes its results, return values and DONE.</summary>
    void Execute(string text, CommandType type, List<Param> ps, bool rpc, TdsWriter w)
    {
        using var cmd = new MySqlCommand(text, db, tx) { CommandType = type };
        foreach (var p in ps) cmd.Parameters.AddWithValue(p.Name, p.Value ?? DBNull.Value);
        long affected = -1;
        running = cmd;
        try
        {
            if (type == CommandType.StoredProcedure)                  // what the caller left out goes in as NULL
                foreach (var name in ProcedureParameters(text).Where(n => !cmd.Parameters.Contains(n)))
                    cmd.Parameters.AddWithValue(name, DBNull.Value);
            using (var r = cmd.ExecuteReader())
            {
                do
                {
                    if (r.FieldCount == 0) continue;
                    var cols = r.GetColumnSchema().Select(c => Col.For(c.ColumnName, c.DataType ?? typeof(string),
                        c.NumericScale ?? 0, c is MySqlDbColumn { ProviderType: MySqlDbType.Bit, ColumnSize: 1 },
                        c is MySqlDbColumn { ProviderType: MySqlDbType.Date or MySqlDbType.Newdate })).ToArray();
                    w.ColMetadata(cols);
                    long rows = 0;
                    for (var values = new object?[cols.Length]; r.Read(); rows++)
                    {
                        r.GetValues(values!);
                        w.Row(cols, values);
                    }
                    w.Done(rpc ? (byte)0xFF : (byte)0xFD, 0x11, 0xC1, rows);
                } while (r.NextResult());
                affected = r.RecordsAffected;
            }
        }
        catch (Exception e)
        {
            w.Error(e is MySqlException me ? me.Number : 50000, e.Message);
            w.Done(rpc ? (byte)0xFE : (byte)0xFD, 0x02, rpc ? 0xE0 : 0, 0);
            return;
        }
        finally { running = null; }
        int count = affected >= 0 ? 0x10 : 0;
        if (!rpc) { w.Done(0xFD, count, 0, Math.Max(affected, 0)); return; }
        w.Write((byte)0x79); w.Write(0);                              // RETURNSTATUS 0
        for (int i = 0; i < ps.Count; i++)
        {
            if (!ps[i].Output) continue;
            object? v = cmd.Parameters[i].Value, sent = ps[i].Value;
            if (v is DBNull) v = null;
            if (v is IConvertible && sent is IConvertible && v.GetType() != sent.GetType())
                try { v = Convert.ChangeType(v, sent.GetType()); } catch (Exception) { }  // to the type the caller declared
            w.ReturnValue(i, Col.For(ps[i].Name, v?.GetType() ?? typeof(int), v is decimal d ? d.Scale : 0), v);
        }
        w.Done(0xFE, count, 0xE0, Math.Max(affected, 0));
    }

    /// <summary>The parameter names a procedure of the current database declares.</summary>
    List<string> ProcedureParameters(string procedure)
    {
        if (procedures.TryGetValue(procedure, out var names)) return names;
        using var cmd = new MySqlCommand("SELECT PARAMETER_NAME FROM information_schema.PARAMETERS WHERE SPECIFIC_SCHEMA = DATABASE() " +
            "AND SPECIFIC_NAME = @name AND ROUTINE_TYPE = 'PROCEDURE' AND PARAMETER_NAME IS NOT NULL", db, tx);
        cmd.Parameters.AddWithValue("@name", procedure);
        using var r = cmd.ExecuteReader();
        for (names = []; r.Read();) names.Add(r.GetString(0));
        return procedures[procedure] = names;
    }

    void TransactionManager(byte[] msg, TdsWriter w)
    {
        var r = TdsReader.AfterHeaders(msg);
        int request = r.U16();
        try
        {
            switch (request)
            {
                case 5:                                                  // TM_BEGIN_XACT
                    tx = db!.BeginTransaction(r.U8() switch
                    {
                        1 => IsolationLevel.ReadUncommitted, 2 => IsolationLevel.ReadCommitted,
                        3 => IsolationLevel.RepeatableRead, 4 => IsolationLevel.Serializable,
                        5 => IsolationLevel.Snapshot, _ => IsolationLevel.Unspecified
                    });
                    w.EnvChange(8, BitConverter.GetBytes(++txId), []);
                    break;
                case 7: case 8:                                          // TM_COMMIT_XACT, TM_ROLLBACK_XACT
                    var t = tx;
                    tx = null;
                    if (request == 7) t?.Commit(); else t?.Rollback();
                    t?.Dispose();
                    w.EnvChange((byte)(request == 7 ? 9 : 10), [], BitConverter.GetBytes(txId));
                    break;
                default:                                                 // 0 = TM_GET_DTC_ADDRESS: a second connection in
                    throw new NotSupportedException(                     // one TransactionScope would need promotion
                        $"transaction manager request {request}: distributed transactions are not supported");
            }
            w.Done(0xFD, 0, 0, 0);
        }
        catch (Exception e)
        {
            Console.Error.WriteLine(e.Message);
            w.Error(e is MySqlException me ? me.Number : 50000, e.Message);
            w.Done(0xFD, 0x02, 0, 0);
        }
    }
}
