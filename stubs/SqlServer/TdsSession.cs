// Stand-in for SQL Server: one client connection, speaking TDS 7.4 (written from the MS-TDS specification).
using System.Buffers.Binary;
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn;

public sealed class TdsSession
{
    private readonly TcpClient client;
    private readonly NetworkStream stream;
    private int packetSize = 4096;
    private Engine engine;

    public TdsSession(TcpClient client)
    {
        this.client = client;
        stream = client.GetStream();
    }

    public void Run()
    {
        try
        {
            while (true)
            {
                (byte type, byte status, byte[] body) = ReadMessage();
                if (body == null) break;
                if ((status & 0x08) != 0) engine?.Reset();
                TokenWriter w = new TokenWriter();
                switch (type)
                {
                    // The ENCRYPTION option is always answered NOT_SUP, so no TLS is ever
                    // negotiated. SQL Server can encrypt the connection, and a client that
                    // requires encryption gets no session here.
                    case 0x12: Send(0x04, PreloginReply()); continue;
                    case 0x10: Login(body, w); break;
                    case 0x01: Batch(body, w); break;
                    case 0x03: Rpc(body, w); break;
                    case 0x0E: TransactionRequest(body, w); break;
                    case 0x06: w.Done(0x0020, 0, 0); break;
                    default: w.Error(50000, "unsupported TDS packet type " + type); w.Done(0x0002, 0, 0); break;
                }
                Send(0x04, w.ToArray());
            }
        }
        catch (IOException) { }
        catch (SocketException) { }
        catch (Exception ex) { Console.Error.WriteLine(ex); }
        finally
        {
            engine?.Dispose();
            client.Close();
        }
    }

    private (byte, byte, byte[]) ReadMessage()
    {
        MemoryStream ms = new MemoryStream();
        byte type = 0, status;
        do
        {
            byte[] header = ReadExactly(8);
            if (header == null) return (0, 0, null);
            type = header[0];
            status = header[1];
            int length = BinaryPrimitives.ReadUInt16BigEndian(header.AsSpan(2));
            byte[] data = ReadExactly(length - 8);
            if (data == null) return (0, 0, null);
            ms.Write(data);
            if (type == 0x06) break;
        } while ((status & 0x01) == 0);
        return (type, status, ms.ToArray());
    }

    private byte[] ReadExactly(int n)
    {
        byte[] buf = new byte[n];
        int read = 0;
        while (read < n)
        {
            int r = stream.Read(buf, read, n - read);
            if (r == 0) return null;
            read += r;
        }
        return buf;
    }

    private void Send(byte type, byte[] data)
    {
        int max = packetSize - 8;
        int offset = 0;
        byte packetId = 1;
        do
        {
            int len = Math.Min(max, data.Length - offset);
            bool last = offset + len >= data.Length;
            byte[] packet = new byte[len + 8];
            packet[0] = type;
            packet[1] = (byte)(last ? 0x01 : 0x00);
            BinaryPrimitives.WriteUInt16BigEndian(packet.AsSpan(2), (ushort)(len + 8));
            packet[6] = packetId++;
            Array.Copy(data, offset, packet, 8, len);
            stream.Write(packet);
            offset += len;
        } while (offset < data.Length);
        stream.Flush();
    }

    private static byte[] PreloginReply()
    {
        // VERSION, ENCRYPTION (NOT_SUP), INSTOPT, MARS, terminator, then their data
        byte[][] values = { new byte[] { 11, 0, 0x0C, 0x38, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0 }, new byte[] { 0 } };
        byte[] tokens = { 0x00, 0x01, 0x02, 0x04 };
        MemoryStream ms = new MemoryStream();
        int offset = tokens.Length * 5 + 1;
        for (int i = 0; i < tokens.Length; i++)
        {
            ms.WriteByte(tokens[i]);
            ms.WriteByte((byte)(offset >> 8)); ms.WriteByte((byte)offset);
            ms.WriteByte(0); ms.WriteByte((byte)values[i].Length);
            offset += values[i].Length;
        }
        ms.WriteByte(0xFF);
        foreach (byte[] v in values) ms.Write(v);
        return ms.ToArray();
    }

    private void Login(byte[] body, TokenWriter w)
    {
        // Login reads only the packet size and the database name. User name and password are never
        // checked, unlike SQL Server, which rejects a login it cannot authenticate. With no
        // database given this stub opens master, where SQL Server uses the login's default
        // database.
        int requested = BinaryPrimitives.ReadInt32LittleEndian(body.AsSpan(8));
        if (requested >= 512 && requested <= 32767) packetSize = requested;
        int ib = BinaryPrimitives.ReadUInt16LittleEndian(body.AsSpan(68));
        int cch = BinaryPrimitives.ReadUInt16LittleEndian(body.AsSpan(70));
        string database = cch > 0 ? Encoding.Unicode.GetString(body, ib, cch * 2) : "master";
        engine = new Engine(database);
        w.EnvChange(1, database, "master");
        w.EnvChangeBytes(7, Engine.Collation, Array.Empty<byte>());
        w.EnvChange(4, packetSize.ToString(), "4096");
        w.LoginAck();
        w.Done(0, 0, 0);
    }

    private static string ReadUnicode(byte[] body, ref int pos, int chars)
    {
        string s = Encoding.Unicode.GetString(body, pos, chars * 2);
        pos += chars * 2;
        return s;
    }

    private static int SkipAllHeaders(byte[] body)
    {
        int total = BinaryPrimitives.ReadInt32LittleEndian(body);
        return total >= 4 && total <= body.Length ? total : 0;
    }

    private void Batch(byte[] body, TokenWriter w)
    {
        int pos = SkipAllHeaders(body);
        string sql = Encoding.Unicode.GetString(body, pos, body.Length - pos);
        engine.Execute(sql, new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase), w, false);
    }

    private void Rpc(byte[] body, TokenWriter w)
    {
        int pos = SkipAllHeaders(body);
        int nameLen = BinaryPrimitives.ReadUInt16LittleEndian(body.AsSpan(pos)); pos += 2;
        string proc;
        if (nameLen == 0xFFFF)
        {
            int id = BinaryPrimitives.ReadUInt16LittleEndian(body.AsSpan(pos)); pos += 2;
            // Only procedure ids 10 and 12 get names here. SQL Server also runs the other numbered
            // system procedures, such as sp_prepare and sp_execute, which in this stub become
            // names like "#11".
            proc = id == 10 ? "sp_executesql" : id == 12 ? "sp_prepexec" : "#" + id;
        }
        else proc = ReadUnicode(body, ref pos, nameLen);
        pos += 2; // option flags
        List<(string Name, object Value, bool Given)> args = new();
        while (pos < body.Length)
        {
            if (body[pos] == 0xFF || body[pos] == 0x80) { pos++; continue; }
            int nlen = body[pos++];
            string name = ReadUnicode(body, ref pos, nlen);
            byte flags = body[pos++];
            object value = ParamReader.Read(body, ref pos);
            args.Add((name, value, (flags & 0x02) == 0));
        }
        try
        {
            if (proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                string stmt = (string)args[0].Value;
                string decl = args.Count > 1 ? args[1].Value as string : null;
                Dictionary<string, object> ps = new(StringComparer.OrdinalIgnoreCase);
                foreach (var a in args.Skip(2))
                {
                    if (a.Given) ps[a.Name] = a.Value;
                }
                foreach (string declared in Engine.DeclaredParameters(decl))
                {
                    if (!ps.ContainsKey(declared))
                    {
                        throw new TdsError(8178, $"The parameterized query '({decl})' expects the parameter '{declared}', which was not supplied.");
                    }
                }
                engine.Execute(stmt, ps, w, true);
            }
            else
            {
                engine.ExecuteProcedure(proc, args.Where(a => a.Given).Select(a => (a.Name, a.Value)).ToList(), w);
            }
        }
        catch (TdsError e)
        {
            w.Error(e.Number, e.Message);
            w.Done(0x0002, 0, 0);
        }
    }

    private void TransactionRequest(byte[] body, TokenWriter w)
    {
        int pos = SkipAllHeaders(body);
        int request = BinaryPrimitives.ReadUInt16LittleEndian(body.AsSpan(pos));
        try
        {
            switch (request)
            {
                case 5: w.EnvChangeBytes(8, engine.Begin(), Array.Empty<byte>()); break;
                case 7: w.EnvChangeBytes(9, Array.Empty<byte>(), engine.Commit()); break;
                case 8: w.EnvChangeBytes(10, Array.Empty<byte>(), engine.Rollback()); break;
                // Requests other than begin, commit and rollback, such as save points, only get a
                // DONE here, while SQL Server carries them out.
                default: break;
            }
            w.Done(0, 0, 0);
        }
        catch (Exception e)
        {
            w.Error(50000, e.Message);
            w.Done(0x0002, 0, 0);
        }
    }
}

public sealed class TdsError : Exception
{
    public int Number { get; }
    public TdsError(int number, string message) : base(message) { Number = number; }
}
