// Stand-in for SQL Server: TDS token encoding (replies) and parameter decoding (RPC), from MS-TDS.
using System.Buffers.Binary;
using System.Text;

namespace SqlServerStandIn;

/// <summary>The types that replies use for result columns.</summary>
public enum ColType { Int, BigInt, Bit, Decimal, Float, Real, DateTime, Guid, NVarChar, VarBinary }

public sealed record Column(string Name, ColType Type, byte Precision = 18, byte Scale = 0);

public sealed class TokenWriter
{
    private readonly MemoryStream ms = new MemoryStream();

    public byte[] ToArray() => ms.ToArray();

    private void U8(int v) => ms.WriteByte((byte)v);
    private void U16(int v) { Span<byte> b = stackalloc byte[2]; BinaryPrimitives.WriteUInt16LittleEndian(b, (ushort)v); ms.Write(b); }
    private void I32(int v) { Span<byte> b = stackalloc byte[4]; BinaryPrimitives.WriteInt32LittleEndian(b, v); ms.Write(b); }
    private void U32(uint v) { Span<byte> b = stackalloc byte[4]; BinaryPrimitives.WriteUInt32LittleEndian(b, v); ms.Write(b); }
    private void I64(long v) { Span<byte> b = stackalloc byte[8]; BinaryPrimitives.WriteInt64LittleEndian(b, v); ms.Write(b); }
    private void BVarChar(string s) { U8(s.Length); ms.Write(Encoding.Unicode.GetBytes(s)); }
    private void UsVarChar(string s) { U16(s.Length); ms.Write(Encoding.Unicode.GetBytes(s)); }

    public void Done(int status, int curCmd, long count, byte token = 0xFD)
    {
        U8(token); U16(status); U16(curCmd); I64(count);
    }

    public void ReturnStatus(int value) { U8(0x79); I32(value); }

    public void Error(int number, string message)
    {
        byte[] text = Encoding.Unicode.GetBytes(message);
        string server = "standin";
        U8(0xAA);
        U16(4 + 1 + 1 + 2 + text.Length + 1 + server.Length * 2 + 1 + 4);
        I32(number); U8(1); U8(16);
        UsVarChar(message); BVarChar(server); BVarChar(""); I32(1);
    }

    public void EnvChange(int type, string newValue, string oldValue)
    {
        U8(0xE3); U16(1 + 1 + newValue.Length * 2 + 1 + oldValue.Length * 2);
        U8(type); BVarChar(newValue); BVarChar(oldValue);
    }

    public void EnvChangeBytes(int type, byte[] newValue, byte[] oldValue)
    {
        U8(0xE3); U16(1 + 1 + newValue.Length + 1 + oldValue.Length);
        U8(type); U8(newValue.Length); ms.Write(newValue); U8(oldValue.Length); ms.Write(oldValue);
    }

    public void LoginAck()
    {
        string prog = "Microsoft SQL Server";
        U8(0xAD); U16(1 + 4 + 1 + prog.Length * 2 + 4);
        U8(1);
        ms.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
        BVarChar(prog);
        ms.Write(new byte[] { 11, 0, 0x0C, 0x38 });
    }

    public void ColMetadata(IReadOnlyList<Column> cols)
    {
        U8(0x81); U16(cols.Count);
        foreach (Column c in cols)
        {
            // Every column is declared nullable whatever its definition, unlike SQL Server, which
            // reports each column's actual nullability.
            U32(0); U16(0x0009); // nullable, updatable unknown
            switch (c.Type)
            {
                case ColType.Int: U8(0x26); U8(4); break;
                case ColType.BigInt: U8(0x26); U8(8); break;
                case ColType.Bit: U8(0x68); U8(1); break;
                case ColType.Decimal: U8(0x6A); U8(17); U8(c.Precision); U8(c.Scale); break;
                case ColType.Float: U8(0x6D); U8(8); break;
                case ColType.Real: U8(0x6D); U8(4); break;
                case ColType.DateTime: U8(0x6F); U8(8); break;
                case ColType.Guid: U8(0x24); U8(16); break;
                // Text and binary columns are always described as nvarchar(max) and varbinary(max)
                // and sent as PLP. SQL Server gives the declared type and length, such as
                // varchar(50) or nchar(10).
                case ColType.NVarChar: U8(0xE7); U16(0xFFFF); ms.Write(Engine.Collation); break;
                case ColType.VarBinary: U8(0xA5); U16(0xFFFF); break;
            }
            BVarChar(c.Name);
        }
    }

    public void Row(IReadOnlyList<Column> cols, object[] values)
    {
        U8(0xD1);
        for (int i = 0; i < cols.Count; i++)
        {
            object v = values[i];
            ColType t = cols[i].Type;
            if (v == null || v is DBNull)
            {
                if (t == ColType.NVarChar || t == ColType.VarBinary) I64(-1); else U8(0);
                continue;
            }
            switch (t)
            {
                case ColType.Int: U8(4); I32((int)v); break;
                case ColType.BigInt: U8(8); I64((long)v); break;
                case ColType.Bit: U8(1); U8((bool)v ? 1 : 0); break;
                case ColType.Float: U8(8); I64(BitConverter.DoubleToInt64Bits((double)v)); break;
                case ColType.Real: U8(4); I32(BitConverter.SingleToInt32Bits((float)v)); break;
                case ColType.Decimal: WriteDecimal((decimal)v, cols[i].Scale); break;
                case ColType.DateTime:
                    {
                        DateTime d = (DateTime)v;
                        int days = (d.Date - new DateTime(1900, 1, 1)).Days;
                        uint ticks = (uint)Math.Round((d - d.Date).TotalMilliseconds * 0.3);
                        U8(8); I32(days); U32(ticks);
                        break;
                    }
                case ColType.Guid: U8(16); ms.Write(((Guid)v).ToByteArray()); break;
                case ColType.NVarChar: Plp(Encoding.Unicode.GetBytes((string)v)); break;
                case ColType.VarBinary: Plp((byte[])v); break;
            }
        }
    }

    private void Plp(byte[] data)
    {
        I64(data.Length);
        if (data.Length > 0) { I32(data.Length); ms.Write(data); }
        I32(0);
    }

    private void WriteDecimal(decimal v, byte scale)
    {
        v = Math.Round(v, scale, MidpointRounding.AwayFromZero);
        System.Numerics.BigInteger m = new System.Numerics.BigInteger(Math.Abs(v) * (decimal)Math.Pow(10, scale));
        byte[] mag = new byte[16];
        m.ToByteArray(isUnsigned: true).CopyTo(mag, 0);
        U8(17); U8(v < 0 ? 0 : 1); ms.Write(mag);
    }
}

/// <summary>Reads one RPC parameter: TYPE_INFO, then its value.</summary>
public static class ParamReader
{
    public static object Read(byte[] b, ref int pos)
    {
        byte type = b[pos++];
        switch (type)
        {
            case 0x30: return (long)b[pos++];
            case 0x32: return (long)b[pos++];
            case 0x34: pos += 2; return (long)BinaryPrimitives.ReadInt16LittleEndian(b.AsSpan(pos - 2));
            case 0x38: pos += 4; return (long)BinaryPrimitives.ReadInt32LittleEndian(b.AsSpan(pos - 4));
            case 0x7F: pos += 8; return BinaryPrimitives.ReadInt64LittleEndian(b.AsSpan(pos - 8));
            case 0x3E: pos += 8; return BitConverter.Int64BitsToDouble(BinaryPrimitives.ReadInt64LittleEndian(b.AsSpan(pos - 8)));
            case 0x3B: pos += 4; return (double)BitConverter.Int32BitsToSingle(BinaryPrimitives.ReadInt32LittleEndian(b.AsSpan(pos - 4)));
            case 0x3D: pos += 8; return DateTime8(b, pos - 8);
            case 0x28: // DATEN
                {
                    int len = b[pos++];
                    if (len == 0) return null;
                    int days = b[pos] | b[pos + 1] << 8 | b[pos + 2] << 16;
                    pos += 3;
                    return new DateTime(1, 1, 1).AddDays(days);
                }
            case 0x29: case 0x2A: case 0x2B: // TIMEN, DATETIME2N, DATETIMEOFFSETN
                {
                    int scale = b[pos++];
                    int len = b[pos++];
                    if (len == 0) return null;
                    int timeLen = scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
                    long units = 0;
                    for (int i = timeLen - 1; i >= 0; i--) units = units << 8 | b[pos + i];
                    TimeSpan time = TimeSpan.FromTicks(units * (long)Math.Pow(10, 7 - scale));
                    object result = time;
                    // For DATETIMEOFFSETN the offset bytes are stepped over by pos += len, so only
                    // the UTC date and time come back, as a DateTime. SQL Server keeps the offset.
                    if (type != 0x29)
                    {
                        int p = pos + timeLen;
                        int days = b[p] | b[p + 1] << 8 | b[p + 2] << 16;
                        result = new DateTime(1, 1, 1).AddDays(days).Add(time);
                    }
                    pos += len;
                    return result;
                }
            case 0x24: case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F:
                {
                    pos++; // max length
                    int len = b[pos++];
                    int at = pos;
                    pos += len;
                    if (len == 0) return null;
                    switch (type)
                    {
                        case 0x24: return new Guid(b.AsSpan(at, 16)).ToString().ToUpperInvariant();
                        case 0x26: return len == 1 ? b[at] : len == 2 ? BinaryPrimitives.ReadInt16LittleEndian(b.AsSpan(at)) : len == 4 ? BinaryPrimitives.ReadInt32LittleEndian(b.AsSpan(at)) : BinaryPrimitives.ReadInt64LittleEndian(b.AsSpan(at));
                        case 0x68: return (long)b[at];
                        case 0x6D: return len == 4 ? BitConverter.Int32BitsToSingle(BinaryPrimitives.ReadInt32LittleEndian(b.AsSpan(at))) : BitConverter.Int64BitsToDouble(BinaryPrimitives.ReadInt64LittleEndian(b.AsSpan(at)));
                        case 0x6E: return len == 4 ? BinaryPrimitives.ReadInt32LittleEndian(b.AsSpan(at)) / 10000.0 : ((long)BinaryPrimitives.ReadInt32LittleEndian(b.AsSpan(at)) << 32 | BinaryPrimitives.ReadUInt32LittleEndian(b.AsSpan(at + 4))) / 10000.0;
                        default: return len == 4 ? new DateTime(1900, 1, 1).AddDays(BinaryPrimitives.ReadUInt16LittleEndian(b.AsSpan(at))).AddMinutes(BinaryPrimitives.ReadUInt16LittleEndian(b.AsSpan(at + 2))) : DateTime8(b, at);
                    }
                }
            case 0x6A: case 0x6C:
                {
                    pos++; // max length
                    pos++; // precision
                    int scale = b[pos++];
                    int len = b[pos++];
                    if (len == 0) return null;
                    bool positive = b[pos] == 1;
                    System.Numerics.BigInteger m = new System.Numerics.BigInteger(b.AsSpan(pos + 1, len - 1), isUnsigned: true);
                    pos += len;
                    // Decimal and numeric parameters come back as double, so values with more than
                    // about 15 significant digits lose precision, while SQL Server keeps them
                    // exact.
                    double v = (double)m / Math.Pow(10, scale);
                    return positive ? v : -v;
                }
            case 0xA5: case 0xA7: case 0xAD: case 0xAF: case 0xE7: case 0xEF:
                {
                    int max = BinaryPrimitives.ReadUInt16LittleEndian(b.AsSpan(pos)); pos += 2;
                    bool isChar = type != 0xA5 && type != 0xAD;
                    Encoding enc = Encoding.Unicode;
                    if (isChar)
                    {
                        if (type == 0xA7 || type == 0xAF) enc = CodePage(b, pos);
                        pos += 5;
                    }
                    byte[] data;
                    if (max == 0xFFFF)
                    {
                        long total = BinaryPrimitives.ReadInt64LittleEndian(b.AsSpan(pos)); pos += 8;
                        if (total == -1) return null;
                        MemoryStream ms = new MemoryStream();
                        while (true)
                        {
                            int chunk = BinaryPrimitives.ReadInt32LittleEndian(b.AsSpan(pos)); pos += 4;
                            if (chunk == 0) break;
                            ms.Write(b, pos, chunk); pos += chunk;
                        }
                        data = ms.ToArray();
                    }
                    else
                    {
                        int len = BinaryPrimitives.ReadUInt16LittleEndian(b.AsSpan(pos)); pos += 2;
                        if (len == 0xFFFF) return null;
                        data = b.AsSpan(pos, len).ToArray(); pos += len;
                    }
                    return isChar ? enc.GetString(data) : data;
                }
            case 0x22: case 0x23: case 0x63: // IMAGE, TEXT, NTEXT
                {
                    pos += 4; // max length
                    Encoding enc = type == 0x63 ? Encoding.Unicode : null;
                    if (type == 0x23) enc = CodePage(b, pos);
                    if (type != 0x22) pos += 5;
                    int len = BinaryPrimitives.ReadInt32LittleEndian(b.AsSpan(pos)); pos += 4;
                    if (len == -1) return null;
                    byte[] data = b.AsSpan(pos, len).ToArray(); pos += len;
                    return enc == null ? data : enc.GetString(data);
                }
            default:
                // Types with no case here, such as xml, table-valued and sql_variant parameters,
                // raise error 50000. SQL Server accepts them.
                throw new TdsError(50000, $"parameter type 0x{type:X2} is not supported by the stand-in");
        }
    }

    private static DateTime DateTime8(byte[] b, int at)
    {
        int days = BinaryPrimitives.ReadInt32LittleEndian(b.AsSpan(at));
        uint ticks = BinaryPrimitives.ReadUInt32LittleEndian(b.AsSpan(at + 4));
        return new DateTime(1900, 1, 1).AddDays(days).AddMilliseconds(Math.Round(ticks / 0.3));
    }

    private static Encoding CodePage(byte[] b, int at)
    {
        int lcid = (b[at] | b[at + 1] << 8 | b[at + 2] << 16) & 0xFFFFF;
        // Only a few Chinese, Japanese and Korean locale ids map to their own code pages, and
        // every other collation is read as code page 1252. SQL Server decodes with the code page
        // of the collation it was sent.
        int cp = lcid switch { 0x0804 or 0x1004 => 936, 0x0404 or 0x0C04 or 0x1404 => 950, 0x0411 => 932, 0x0412 => 949, _ => 1252 };
        return Encoding.GetEncoding(cp);
    }
}
