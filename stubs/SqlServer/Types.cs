// Stand-in for SQL Server: column types from declared T-SQL types, CREATE TABLE for SQLite, and the
// T-SQL functions that SQLite lacks.
using System.Globalization;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

public static class Types
{
    private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    private static readonly Regex Stored = new(@"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}\.\d{3}$");

    /// <summary>A result column's type: from its declared T-SQL type, else from the values SQLite computed.</summary>
    public static Column ColumnFor(string name, string decl, IEnumerable<object> values)
    {
        if (!string.IsNullOrEmpty(decl))
        {
            // decimal(p,s) is declared to SQLite as decimal_p_s, since SQLite reports declared types without their arguments
            Match m = Regex.Match(decl.ToLowerInvariant(), @"^\s*([a-z0-9]+)(?:[\s_(]+(\d+)(?:[\s,_]+(\d+))?)?");
            string b = m.Groups[1].Value;
            switch (b)
            {
                case "int": case "smallint": case "tinyint": case "integer": return new Column(name, ColType.Int);
                case "bigint": return new Column(name, ColType.BigInt);
                case "bit": return new Column(name, ColType.Bit);
                case "decimal": case "numeric":
                    return new Column(name, ColType.Decimal, m.Groups[2].Success ? byte.Parse(m.Groups[2].Value) : (byte)18, m.Groups[3].Success ? byte.Parse(m.Groups[3].Value) : (byte)0);
                case "money": case "smallmoney": return new Column(name, ColType.Decimal, 19, 4);
                case "float": return new Column(name, ColType.Float);
                case "real": return new Column(name, ColType.Real);
                case "datetime": case "date": case "smalldatetime": case "datetime2": return new Column(name, ColType.DateTime);
                case "uniqueidentifier": return new Column(name, ColType.Guid);
                case "binary": case "varbinary": case "image": case "timestamp": case "rowversion": return new Column(name, ColType.VarBinary);
                case "char": case "varchar": case "nchar": case "nvarchar": case "text": case "ntext": case "xml": case "time": return new Column(name, ColType.NVarChar);
            }
        }
        List<object> vs = values.Where(v => v != null && v is not DBNull).ToList();
        if (vs.Count == 0) return new Column(name, ColType.NVarChar);
        if (vs.All(v => v is long)) return new Column(name, vs.All(v => (long)v >= int.MinValue && (long)v <= int.MaxValue) ? ColType.Int : ColType.BigInt);
        if (vs.All(v => v is long || v is double)) return new Column(name, ColType.Float);
        if (vs.All(v => v is byte[])) return new Column(name, ColType.VarBinary);
        if (vs.All(v => v is string s && Stored.IsMatch(s))) return new Column(name, ColType.DateTime);
        return new Column(name, ColType.NVarChar);
    }

    public static object Convert(object v, ColType t)
    {
        if (v == null || v is DBNull) return null;
        switch (t)
        {
            case ColType.Int: return v is string si ? (int)decimal.Parse(si.Trim(), Inv) : System.Convert.ToInt32(v is double d ? Math.Truncate(d) : v, Inv);
            case ColType.BigInt: return v is string sl ? (long)decimal.Parse(sl.Trim(), Inv) : System.Convert.ToInt64(v, Inv);
            case ColType.Bit: return v is string sb ? sb == "1" || sb.Equals("true", StringComparison.OrdinalIgnoreCase) : System.Convert.ToInt64(v, Inv) != 0;
            case ColType.Decimal: return v is string sd ? decimal.Parse(sd.Trim(), NumberStyles.Float, Inv) : System.Convert.ToDecimal(v, Inv);
            case ColType.Float: return System.Convert.ToDouble(v, Inv);
            case ColType.Real: return System.Convert.ToSingle(v, Inv);
            case ColType.DateTime: return Functions.ToDate(v);
            case ColType.Guid: return Guid.TryParse(v.ToString(), out Guid g) ? g : null;
            case ColType.VarBinary: return v as byte[] ?? System.Text.Encoding.UTF8.GetBytes(v.ToString());
            default: return v is double dd ? dd.ToString("R", Inv) : v is byte[] bytes ? System.Text.Encoding.UTF8.GetString(bytes) : System.Convert.ToString(v, Inv);
        }
    }
}

/// <summary>CREATE TABLE in T-SQL → SQLite: IDENTITY keys, case-insensitive text, computed columns.</summary>
public static class Ddl
{
    private static readonly HashSet<string> TextTypes = new(StringComparer.OrdinalIgnoreCase) { "char", "varchar", "nchar", "nvarchar", "text", "ntext", "uniqueidentifier", "xml" };

    /// <summary>The SQLite CREATE TABLE, and the triggers that number IDENTITY columns other than an int key.</summary>
    public static List<Tok> CreateTable(List<Tok> t, List<string> triggers)
    {
        int open = t.FindIndex(x => x.IsOp("("));
        List<Tok> head = t.Take(open).ToList();
        List<List<Tok>> defs = new() { new() };
        int depth = 0, i = open + 1;
        for (; i < t.Count; i++)
        {
            if (t[i].IsOp("(")) depth++;
            if (t[i].IsOp(")")) { if (depth == 0) break; depth--; }
            if (depth == 0 && t[i].IsOp(",")) { defs.Add(new()); continue; }
            defs[^1].Add(t[i]);
        }
        // a table-level PRIMARY KEY (col) over an IDENTITY column becomes INTEGER PRIMARY KEY AUTOINCREMENT
        string tablePk = null;
        foreach (List<Tok> d in defs)
        {
            int pk = d.FindIndex(x => x.Is("PRIMARY"));
            if (pk >= 0 && (d[0].Is("CONSTRAINT") || d[0].Is("PRIMARY")))
            {
                List<Tok> cols = d.Skip(pk).SkipWhile(x => !x.IsOp("(")).Skip(1).TakeWhile(x => !x.IsOp(")")).Where(x => x.Kind != TokKind.Op && !x.Is("ASC") && !x.Is("DESC")).ToList();
                if (cols.Count == 1) tablePk = cols[0].Text;
            }
        }
        List<Tok> outp = new(head) { new Tok(TokKind.Op, "(") };
        bool pkMerged = false;
        foreach (List<Tok> d0 in defs)
        {
            List<Tok> d = d0.Where(x => !x.Is("CLUSTERED") && !x.Is("NONCLUSTERED")).ToList();
            if (d.Count == 0) continue;
            if (d[0].Is("CONSTRAINT") || d[0].Is("PRIMARY") || d[0].Is("UNIQUE") || d[0].Is("FOREIGN") || d[0].Is("CHECK") || d[0].Is("INDEX"))
            {
                if (d.Any(x => x.Is("PRIMARY")) && pkMerged) continue;
                Append(outp, d);
                continue;
            }
            List<Tok> col = new() { d[0] };
            if (d.Count > 1 && d[1].Is("AS"))
            {
                col.AddRange(Translator.Tokenize("GENERATED ALWAYS AS"));
                col.AddRange(d.Skip(2).Where(x => !x.Is("PERSISTED")));
                col.Add(new Tok(TokKind.Word, "VIRTUAL"));
                Append(outp, col);
                continue;
            }
            int j = 1;
            List<Tok> type = new() { d[j++] };
            if (j < d.Count && d[j].IsOp("("))
            {
                while (j < d.Count && !d[j].IsOp(")")) type.Add(d[j++]);
                type.Add(d[j++]);
                if (type.Any(x => x.Is("max"))) type = type.Take(1).ToList();
                else if (type[0].Is("decimal") || type[0].Is("numeric")) type = new() { new Tok(TokKind.Word, type[0].Text + "_" + string.Join("_", type.Where(x => x.Kind == TokKind.Num).Select(x => x.Text))) };
            }
            List<Tok> rest = d.Skip(j).ToList();
            int id = rest.FindIndex(x => x.Is("IDENTITY"));
            bool identity = id >= 0;
            if (identity) rest.RemoveRange(id, rest[id + 1 < rest.Count ? id + 1 : id].IsOp("(") ? rest.FindIndex(id, x => x.IsOp(")")) - id + 1 : 1);
            bool pk = rest.Any(x => x.Is("PRIMARY"));
            if (identity && !(type[0].Is("int") && (pk || string.Equals(tablePk, d[0].Text, StringComparison.OrdinalIgnoreCase))))
            {
                // numbered like the rowid after the insert: SCOPE_IDENTITY() (last_insert_rowid) gives the same number
                string table = head[^1].Text, name = d[0].Text;
                if (pk) rest.RemoveAll(x => x.Is("NOT") || x.Is("NULL"));
                triggers.Add($"CREATE TRIGGER \"tr_identity_{table}_{name}\" AFTER INSERT ON \"{table}\" FOR EACH ROW WHEN new.\"{name}\" IS NULL BEGIN UPDATE \"{table}\" SET \"{name}\" = new.rowid WHERE rowid = new.rowid; END");
                identity = false;
            }
            if (identity)
            {
                int p = rest.FindIndex(x => x.Is("PRIMARY"));
                if (p >= 0) rest.RemoveRange(p, 2);
                rest.RemoveAll(x => x.Is("NOT") || x.Is("NULL"));
                col.AddRange(Translator.Tokenize("INTEGER PRIMARY KEY AUTOINCREMENT"));
                pkMerged = !pk;
                col.AddRange(rest);
            }
            else
            {
                col.AddRange(type);
                if (TextTypes.Contains(type[0].Text)) col.AddRange(Translator.Tokenize("COLLATE NOCASE"));
                col.AddRange(rest);
            }
            Append(outp, col);
        }
        outp[^1] = new Tok(TokKind.Op, ")");
        return outp;
    }

    private static void Append(List<Tok> outp, List<Tok> def)
    {
        outp.AddRange(def);
        outp.Add(new Tok(TokKind.Op, ","));
    }
}

/// <summary>T-SQL functions that SQLite lacks, registered on each connection.</summary>
public static class Functions
{
    private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    public static DateTime? ToDate(object v)
    {
        if (v == null || v is DBNull) return null;
        if (v is DateTime d) return d;
        if (v is long or double) return new DateTime(1900, 1, 1).AddDays(System.Convert.ToDouble(v, Inv));
        string s = Translator.NormalizeDate(v.ToString());
        return DateTime.TryParse(s, Inv, DateTimeStyles.None, out DateTime r) ? r : null;
    }

    /// <summary>
    /// Unlisted dateparts such as iso_week, microsecond and nanosecond throw ArgumentException
    /// here, while SQL Server accepts them.
    /// </summary>
    private static string Part(object p) => p.ToString().ToLowerInvariant() switch
    {
        "year" or "yy" or "yyyy" => "year",
        "quarter" or "qq" or "q" => "quarter",
        "month" or "mm" or "m" => "month",
        "dayofyear" or "dy" or "y" => "dayofyear",
        "day" or "dd" or "d" => "day",
        "week" or "wk" or "ww" => "week",
        "weekday" or "dw" or "w" => "weekday",
        "hour" or "hh" => "hour",
        "minute" or "mi" or "n" => "minute",
        "second" or "ss" or "s" => "second",
        "millisecond" or "ms" => "millisecond",
        string x => throw new ArgumentException("datepart " + x + " is not supported by the stand-in")
    };

    private static long DatePart(string part, DateTime d) => part switch
    {
        "year" => d.Year, "quarter" => (d.Month - 1) / 3 + 1, "month" => d.Month, "dayofyear" => d.DayOfYear, "day" => d.Day,
        "week" => Inv.Calendar.GetWeekOfYear(d, CalendarWeekRule.FirstDay, DayOfWeek.Sunday), "weekday" => (int)d.DayOfWeek + 1,
        "hour" => d.Hour, "minute" => d.Minute, "second" => d.Second, _ => d.Millisecond
    };

    private static DateTime Trunc(DateTime d, long ticks) => new DateTime(d.Ticks - d.Ticks % ticks);

    private static string Style(DateTime d, long style) => style switch
    {
        23 => d.ToString("yyyy-MM-dd", Inv),
        20 or 120 => d.ToString("yyyy-MM-dd HH:mm:ss", Inv),
        21 or 25 or 121 => d.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv),
        8 or 24 or 108 => d.ToString("HH:mm:ss", Inv),
        112 => d.ToString("yyyyMMdd", Inv),
        111 => d.ToString("yyyy/MM/dd", Inv),
        102 => d.ToString("yyyy.MM.dd", Inv),
        101 => d.ToString("MM/dd/yyyy", Inv),
        103 => d.ToString("dd/MM/yyyy", Inv),
        110 => d.ToString("MM-dd-yyyy", Inv),
        114 => d.ToString("HH:mm:ss:fff", Inv),
        126 => d.ToString("yyyy-MM-ddTHH:mm:ss.fff", Inv),
        _ => d.ToString("MMM d yyyy h:mmtt", Inv)
    };

    /// <summary>CONVERT(type, value[, style]) and CAST(value AS type).</summary>
    public static object Convert(string type, object v, long? style)
    {
        if (v == null || v is DBNull) return null;
        Match m = Regex.Match(type, @"^(\w+)\s*(?:\(\s*(\d+)\s*(?:,\s*(\d+))?\s*\))?");
        string b = m.Groups[1].Value;
        switch (b)
        {
            case "int": case "bigint": case "smallint": case "tinyint":
                // A string holding a fraction, such as '2.5', is parsed as decimal and cut to 2,
                // where SQL Server fails to convert it to int.
                return v is string s ? (long)decimal.Parse(s.Trim(), NumberStyles.Float, Inv) : (long)Math.Truncate(System.Convert.ToDouble(v, Inv));
            case "decimal": case "numeric": case "money":
                {
                    double x = v is string s2 ? double.Parse(s2.Trim(), NumberStyles.Float, Inv) : System.Convert.ToDouble(v, Inv);
                    // With no scale given, Math.Round rounds half to even, so 2.5 gives 2; SQL
                    // Server rounds half away from zero and gives 3. The money branch also rounds
                    // half to even.
                    return m.Groups[3].Success ? Math.Round(x, int.Parse(m.Groups[3].Value), MidpointRounding.AwayFromZero) : b == "money" ? Math.Round(x, 4) : Math.Round(x);
                }
            case "float": case "real":
                return v is string s3 ? double.Parse(s3.Trim(), NumberStyles.Float, Inv) : System.Convert.ToDouble(v, Inv);
            case "bit":
                // A string other than '1' or 'true' gives 0. SQL Server fails on text that is
                // neither a number nor TRUE or FALSE.
                return v is string s4 ? (s4 == "1" || s4.Equals("true", StringComparison.OrdinalIgnoreCase) ? 1L : 0L) : (System.Convert.ToDouble(v, Inv) != 0 ? 1L : 0L);
            case "datetime": case "smalldatetime": case "datetime2":
                if (v is string empty && empty.Trim().Length == 0) return Engine.FormatDate(new DateTime(1900, 1, 1));
                if (ToDate(v) is not DateTime d) throw new FormatException("Conversion failed when converting date and/or time from character string.");
                if (b == "datetime" && d.Year < 1753) throw new FormatException("The conversion of a datetime2 data type to a datetime data type resulted in an out-of-range value.");
                return Engine.FormatDate(d);
            case "date":
                return ToDate(v) is DateTime dd ? Engine.FormatDate(dd.Date) : throw new FormatException("Conversion failed when converting date and/or time from character string.");
            case "uniqueidentifier":
                // Any value is upper-cased and returned as it is, unchecked. SQL Server fails when
                // the string is not a valid uniqueidentifier.
                return v.ToString().ToUpperInvariant();
            default:
                {
                    string r;
                    if (v is string str && style != null && Translator.DateLike.IsMatch(str) && ToDate(str) is DateTime dt) r = Style(dt, style.Value);
                    else r = v is double dbl ? dbl.ToString("G", Inv) : v is byte[] bytes ? System.Text.Encoding.UTF8.GetString(bytes) : System.Convert.ToString(v, Inv);
                    // A text type with no length keeps the whole string here, where SQL Server's
                    // CAST and CONVERT cut it to 30 characters.
                    if (m.Groups[2].Success && r.Length > int.Parse(m.Groups[2].Value)) r = r.Substring(0, int.Parse(m.Groups[2].Value));
                    return r;
                }
        }
    }

    public static void Register(SqliteConnection c)
    {
        c.CreateFunction("tsql_convert", (object[] a) => Convert(a[0].ToString(), a[1], a.Length > 2 && a[2] is long st ? st : null));
        c.CreateFunction("tsql_cast", (object[] a) => Convert(a[1].ToString(), a[0], null));
        c.CreateFunction("len", (object[] a) => a[0] is null or DBNull ? null : (object)(long)System.Convert.ToString(a[0], Inv).TrimEnd(' ').Length);
        c.CreateFunction("charindex", (object[] a) =>
        {
            if (a[0] is null or DBNull || a[1] is null or DBNull) return null;
            int start = a.Length > 2 ? Math.Max(0, System.Convert.ToInt32(a[2]) - 1) : 0;
            string s = a[1].ToString();
            return (object)(long)(start > s.Length ? 0 : s.IndexOf(a[0].ToString(), start, StringComparison.OrdinalIgnoreCase) + 1);
        });
        // A negative length gives an empty string here, while SQL Server's LEFT raises an invalid
        // length error.
        c.CreateFunction("left_", (object[] a) => a[0] is null or DBNull ? null : (object)new string(a[0].ToString().Take((int)System.Convert.ToInt64(a[1])).ToArray()));
        c.CreateFunction("right_", (object[] a) =>
        {
            if (a[0] is null or DBNull) return null;
            string s = a[0].ToString();
            int n = (int)Math.Min(s.Length, System.Convert.ToInt64(a[1]));
            return (object)s.Substring(s.Length - n);
        });
        c.CreateFunction("dateadd", (object[] a) =>
        {
            if (ToDate(a[2]) is not DateTime d || a[1] is null or DBNull) return null;
            long n = System.Convert.ToInt64(a[1]);
            DateTime r = Part(a[0]) switch
            {
                "year" => d.AddYears((int)n), "quarter" => d.AddMonths(3 * (int)n), "month" => d.AddMonths((int)n),
                "week" => d.AddDays(7 * n), "hour" => d.AddHours(n), "minute" => d.AddMinutes(n), "second" => d.AddSeconds(n),
                "millisecond" => d.AddMilliseconds(n), _ => d.AddDays(n)
            };
            return (object)Engine.FormatDate(r);
        });
        c.CreateFunction("datediff", (object[] a) =>
        {
            if (ToDate(a[1]) is not DateTime x || ToDate(a[2]) is not DateTime y) return null;
            return (object)(Part(a[0]) switch
            {
                "year" => (long)(y.Year - x.Year),
                "quarter" => (y.Year - x.Year) * 4L + (y.Month - 1) / 3 - (x.Month - 1) / 3,
                "month" => (y.Year - x.Year) * 12L + y.Month - x.Month,
                "week" => (long)((y.Date.AddDays(-(int)y.DayOfWeek) - x.Date.AddDays(-(int)x.DayOfWeek)).TotalDays / 7),
                "hour" => (Trunc(y, TimeSpan.TicksPerHour) - Trunc(x, TimeSpan.TicksPerHour)).Ticks / TimeSpan.TicksPerHour,
                "minute" => (Trunc(y, TimeSpan.TicksPerMinute) - Trunc(x, TimeSpan.TicksPerMinute)).Ticks / TimeSpan.TicksPerMinute,
                "second" => (Trunc(y, TimeSpan.TicksPerSecond) - Trunc(x, TimeSpan.TicksPerSecond)).Ticks / TimeSpan.TicksPerSecond,
                "millisecond" => (long)(y - x).TotalMilliseconds,
                _ => (long)(y.Date - x.Date).TotalDays
            });
        }, isDeterministic: true); // deterministic: a computed column may use it
        // The weekday part always counts Sunday as 1, whatever SET DATEFIRST says; in SQL Server
        // that setting moves the count.
        c.CreateFunction("datepart", (object[] a) => ToDate(a[1]) is DateTime d ? (object)DatePart(Part(a[0]), d) : null);
        // The number is returned as text for every part; SQL Server's DATENAME gives the month and
        // weekday names, such as January.
        c.CreateFunction("datename", (object[] a) => ToDate(a[1]) is DateTime d ? (object)DatePart(Part(a[0]), d).ToString(Inv) : null);
        c.CreateFunction("year", (object[] a) => ToDate(a[0]) is DateTime d ? (object)(long)d.Year : null);
        c.CreateFunction("month", (object[] a) => ToDate(a[0]) is DateTime d ? (object)(long)d.Month : null);
        c.CreateFunction("day", (object[] a) => ToDate(a[0]) is DateTime d ? (object)(long)d.Day : null);
        // EF6 asks the engine edition when it opens: 3 is Enterprise, as a plain SQL Server answers.
        c.CreateFunction("serverproperty", (object[] a) => a[0]?.ToString() switch { "EngineEdition" => (object)3L, "ProductVersion" => "11.0.3128.0", _ => null });
    }
}
