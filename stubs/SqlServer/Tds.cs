// TDS value coding for the SQL Server stand-in (see Program.cs): reads RPC parameters, writes tokens.
using System.Globalization;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn;

/// <summary>An RPC parameter as the client sent it.</summary>
sealed record Param(string Name, bool Output, object? Value);

/// <summary>A result column or return value: TDS type, length and scale.</summary>
readonly record struct Col(string Name, byte Type, byte Len = 0, byte Scale = 0)
{
    /// <summary>The TDS type that carries values of a .NET type (as MySqlConnector reads them).</summary>
    public static Col For(string name, Type t, int scale = 0, bool bit = false, bool dateOnly = false)
    {
        // Unlike SQL Server, which describes each column by its declared type, the stub derives
        // the type only from the .NET value type. Any string becomes nvarchar(max), and any
        // decimal or ulong becomes decimal(38, scale).
        if (bit || t == typeof(bool)) return new(name, 0x68, 1);                 // BITN
        if (t == typeof(byte)) return new(name, 0x26, 1);                        // tinyint
        if (t == typeof(short) || t == typeof(sbyte)) return new(name, 0x26, 2); // smallint
        if (t == typeof(int) || t == typeof(ushort)) return new(name, 0x26, 4);  // int
        if (t == typeof(long) || t == typeof(uint)) return new(name, 0x26, 8);   // bigint
        if (t == typeof(decimal) || t == typeof(ulong))                          // DECIMALN(38, scale)
            return new(name, 0x6A, 17, (byte)Math.Clamp(scale, 0, 28));
        if (t == typeof(float)) return new(name, 0x6D, 4);                       // real
        if (t == typeof(double)) return new(name, 0x6D, 8);                      // float
        if (t == typeof(DateTime)) return dateOnly ? new(name, 0x28) : new(name, 0x2A, 8, 7); // date / datetime2(7)
        if (t == typeof(TimeSpan)) return new(name, 0x29, 5, 7);                 // time(7)
        if (t == typeof(Guid)) return new(name, 0x24, 16);                       // uniqueidentifier
        if (t == typeof(byte[])) return new(name, 0xA5);                         // varbinary(max)
        return new(name, 0xE7);                                                  // nvarchar(max)
    }
}

/// <summary>Reads the little-endian fields of a client message.</summary>
sealed class TdsReader(byte[] b, int pos)
{
    public int Pos = pos;
    public bool More => Pos < b.Length;
    public byte U8() => b[Pos++];
    public ushort U16() { Pos += 2; return BitConverter.ToUInt16(b, Pos - 2); }
    public int I32() { Pos += 4; return BitConverter.ToInt32(b, Pos - 4); }
    public byte[] Bytes(int n) { Pos += n; return b[(Pos - n)..Pos]; }
    public string Str(int chars) => Encoding.Unicode.GetString(Bytes(chars * 2));

    /// <summary>Skips ALL_HEADERS (TDS 7.2+) at the start of a batch, RPC or transaction request.</summary>
    public static TdsReader AfterHeaders(byte[] msg) => new(msg, BitConverter.ToInt32(msg, 0));

    byte[]? Plp()
    {
        Pos += 8;
        if (BitConverter.ToUInt64(b, Pos - 8) == ulong.MaxValue) return null;
        var ms = new MemoryStream();
        for (int n; (n = I32()) != 0;) ms.Write(Bytes(n));
        return ms.ToArray();
    }

    /// <summary>One RPC parameter: name, status, TYPE_INFO and value.</summary>
    public Param Param()
    {
        string name = Str(U8());
        bool output = (U8() & 1) != 0;
        byte t = U8();
        int scale = 0;
        byte[]? d;
        switch (t)
        {
            case 0x30: case 0x32: d = Bytes(1); break;                          // fixed-length types
            case 0x34: d = Bytes(2); break;
            case 0x38: case 0x3A: case 0x3B: case 0x7A: d = Bytes(4); break;
            case 0x7F: case 0x3C: case 0x3D: case 0x3E: d = Bytes(8); break;
            case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:      // byte-length types
            case 0x6A: case 0x6C: case 0x28: case 0x29: case 0x2A:
                if (t is 0x6A or 0x6C) { U8(); U8(); scale = U8(); }
                else if (t is 0x29 or 0x2A) scale = U8();
                else if (t != 0x28) U8();
                int n = U8();
                d = n == 0 ? null : Bytes(n);
                break;
            case 0xA5: case 0xAD: case 0xA7: case 0xAF: case 0xE7: case 0xEF:      // ushort-length or PLP
                bool plp = U16() == 0xFFFF;
                if (t is not (0xA5 or 0xAD)) Bytes(5);
                if (plp) d = Plp();
                else { int len = U16(); d = len == 0xFFFF ? null : Bytes(len); }
                break;
            case 0x22: case 0x23: case 0x63:                                       // image, text, ntext
                I32();
                if (t != 0x22) Bytes(5);
                int ll = I32();
                d = ll == -1 ? null : Bytes(ll);
                break;
            // Parameter types not listed here, such as xml, sql_variant or table-valued
            // parameters, throw in this stub, whereas SQL Server accepts them.
            default: throw new NotSupportedException($"TDS parameter type 0x{t:X2} ({name})");
        }
        return new(name, output, d == null ? null : Decode(t, d, scale));
    }

    static object Decode(byte t, byte[] d, int scale)
    {
        switch (t)
        {
            case 0x30: case 0x34: case 0x38: case 0x7F: case 0x26:
                return d.Length switch
                {
                    1 => d[0], 2 => (object)BitConverter.ToInt16(d), 4 => BitConverter.ToInt32(d), _ => BitConverter.ToInt64(d)
                };
            case 0x32: case 0x68: return d[0] != 0;
            case 0x3B: case 0x3E: case 0x6D:
                return d.Length == 4 ? BitConverter.ToSingle(d) : (object)BitConverter.ToDouble(d);
            case 0x3C: case 0x7A: case 0x6E:                                       // money: 1/10000 units
                return (d.Length == 4 ? BitConverter.ToInt32(d)
                    : (long)BitConverter.ToInt32(d) << 32 | BitConverter.ToUInt32(d, 4)) / 10000m;
            case 0x3A: case 0x3D: case 0x6F:                  // smalldatetime / datetime (1/300 s, to whole ms)
                var day0 = new DateTime(1900, 1, 1);
                return d.Length == 4
                    ? day0.AddDays(BitConverter.ToUInt16(d)).AddMinutes(BitConverter.ToUInt16(d, 2))
                    : day0.AddDays(BitConverter.ToInt32(d)).AddMilliseconds((BitConverter.ToUInt32(d, 4) * 10L + 1) / 3);
            case 0x24: return new Guid(d);
            case 0x6A: case 0x6C:
                var mag = new BigInteger(d.AsSpan(1), isUnsigned: true);
                var v = mag < BigInteger.One << 96
                    ? new decimal((int)(uint)(mag & uint.MaxValue), (int)(uint)(mag >> 32 & uint.MaxValue),
                        (int)(uint)(mag >> 64), false, (byte)scale)
                    : (decimal)mag / (decimal)Math.Pow(10, scale);
                return d[0] == 1 ? v : -v;
            case 0x28: return DateTime.MinValue.AddDays(Int24(d, 0));
            case 0x29: return TimeSpan.FromTicks(TimeUnits(d, d.Length, scale));
            case 0x2A: return DateTime.MinValue.AddDays(Int24(d, d.Length - 3)).AddTicks(TimeUnits(d, d.Length - 3, scale));
            case 0xA5: case 0xAD: case 0x22: return d;
            // The five collation bytes were skipped above. So varchar, char and text values are
            // always read as Latin1, while SQL Server uses the code page of the collation sent
            // with the type.
            case 0xA7: case 0xAF: case 0x23: return Encoding.Latin1.GetString(d);
            default: return Encoding.Unicode.GetString(d);
        }
    }

    static int Int24(byte[] d, int at) => d[at] | d[at + 1] << 8 | d[at + 2] << 16;

    static long TimeUnits(byte[] d, int len, int scale)
    {
        long units = 0;
        for (int i = len - 1; i >= 0; i--) units = units << 8 | d[i];
        for (; scale < 7; scale++) units *= 10;
        return units;
    }
}

/// <summary>Builds a server response: tokens in TDS byte order.</summary>
sealed class TdsWriter() : BinaryWriter(new MemoryStream())
{
    /// <summary>SQL_Latin1_General_CP1_CI_AS.</summary>
    public static readonly byte[] Collation = [0x09, 0x04, 0xD0, 0x00, 0x34];

    public byte[] ToArray() => ((MemoryStream)BaseStream).ToArray();

    public void BStr(string s) { s = s.Length > 255 ? s[..255] : s; Write((byte)s.Length); Write(Encoding.Unicode.GetBytes(s)); }
    public void UsStr(string s) { Write((ushort)s.Length); Write(Encoding.Unicode.GetBytes(s)); }

    /// <summary>Writes a token with a ushort length that <paramref name="body"/> fills.</summary>
    public void Token(byte token, Action body)
    {
        Write(token);
        Write((ushort)0);
        long start = BaseStream.Position;
        body();
        long end = BaseStream.Position;
        BaseStream.Position = start - 2;
        Write((ushort)(end - start));
        BaseStream.Position = end;
    }

    public void EnvChange(byte type, string now, string was) => Token(0xE3, () => { Write(type); BStr(now); BStr(was); });

    public void EnvChange(byte type, byte[] now, byte[] was) =>
        Token(0xE3, () => { Write(type); Write((byte)now.Length); Write(now); Write((byte)was.Length); Write(was); });

    /// <summary>DONE (0xFD), DONEPROC (0xFE) or DONEINPROC (0xFF); status 1 more, 2 error, 0x10 count, 0x20 attention.</summary>
    public void Done(byte token, int status, int curCmd, long count)
    {
        Write(token); Write((ushort)status); Write((ushort)curCmd); Write(count);
    }

    public void Error(int number, string message) => Token(0xAA, () =>
    {
        Write(number); Write((byte)1); Write((byte)16); UsStr(message); BStr(""); BStr(""); Write(1);
    });

    public void ColMetadata(Col[] cols)
    {
        Write((byte)0x81);
        Write((ushort)cols.Length);
        foreach (var c in cols)
        {
            Write(0u);           // user type
            // Every column is reported as nullable with user type 0, whatever the column's real
            // nullability.
            Write((ushort)1);    // nullable
            TypeInfo(c);
            BStr(c.Name);
        }
    }

    public void Row(Col[] cols, object?[] values)
    {
        Write((byte)0xD1);
        for (int i = 0; i < cols.Length; i++) Value(cols[i], values[i]);
    }

    /// <summary>RETURNVALUE token for an OUTPUT parameter.</summary>
    public void ReturnValue(int ordinal, Col c, object? v)
    {
        Write((byte)0xAC); Write((ushort)ordinal); BStr(c.Name); Write((byte)1); Write(0u); Write((ushort)1);
        TypeInfo(c);
        Value(c, v);
    }

    void TypeInfo(Col c)
    {
        Write(c.Type);
        switch (c.Type)
        {
            case 0x26: case 0x68: case 0x6D: case 0x24: Write(c.Len); break;
            // Precision is always sent as 38, and the value length as 17, rather than the column's
            // declared precision.
            case 0x6A: Write((byte)17); Write((byte)38); Write(c.Scale); break;
            case 0x29: case 0x2A: Write(c.Scale); break;
            case 0xE7: Write((ushort)0xFFFF); Write(Collation); break;
            case 0xA5: Write((ushort)0xFFFF); break;
        }
    }

    void Value(Col c, object? v)
    {
        if (v is DBNull) v = null;
        var inv = CultureInfo.InvariantCulture;
        if (c.Type is 0xE7 or 0xA5)                                                 // PLP: total, one chunk, terminator
        {
            if (v == null) { Write(ulong.MaxValue); return; }
            byte[] b = c.Type == 0xA5 ? (byte[])v : Encoding.Unicode.GetBytes(Convert.ToString(v, inv) ?? "");
            Write((ulong)b.Length);
            if (b.Length > 0) { Write(b.Length); Write(b); }
            Write(0);
            return;
        }
        if (v == null) { Write((byte)0); return; }
        switch (c.Type)
        {
            case 0x26:
                Write(c.Len);
                if (c.Len == 1) Write(Convert.ToByte(v, inv));
                else if (c.Len == 2) Write(Convert.ToInt16(v, inv));
                else if (c.Len == 4) Write(Convert.ToInt32(v, inv));
                else Write(Convert.ToInt64(v, inv));
                break;
            case 0x68: Write((byte)1); Write(Convert.ToBoolean(v, inv)); break;
            case 0x6D:
                Write(c.Len);
                if (c.Len == 4) Write(Convert.ToSingle(v, inv)); else Write(Convert.ToDouble(v, inv));
                break;
            case 0x6A:
                var dec = decimal.Round(Convert.ToDecimal(v, inv), c.Scale);
                int[] bits = decimal.GetBits(dec);
                var mag = (new BigInteger((uint)bits[2]) << 64 | new BigInteger((uint)bits[1]) << 32 | (uint)bits[0])
                          * BigInteger.Pow(10, c.Scale - (bits[3] >> 16 & 0xFF));
                var m = new byte[16];
                mag.TryWriteBytes(m, out _, isUnsigned: true);
                Write((byte)17); Write((byte)(dec < 0 ? 0 : 1)); Write(m);
                break;
            case 0x24: Write((byte)16); Write(v is Guid g ? g.ToByteArray() : Guid.Parse(v.ToString()!).ToByteArray()); break;
            case 0x28: Write((byte)3); Days(Convert.ToDateTime(v, inv)); break;
            case 0x29: Write((byte)5); Ticks5(((TimeSpan)v).Ticks); break;
            case 0x2A:
                var dt = Convert.ToDateTime(v, inv);
                Write((byte)8); Ticks5(dt.TimeOfDay.Ticks); Days(dt);
                break;
        }
    }

    void Days(DateTime dt) { int d = (int)(dt.Date.Ticks / TimeSpan.TicksPerDay); Write((byte)d); Write((byte)(d >> 8)); Write((byte)(d >> 16)); }
    void Ticks5(long t) { for (int i = 0; i < 5; i++, t >>= 8) Write((byte)t); }
}
