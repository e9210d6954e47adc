// Stand-in for SQL Server: one session's SQLite connection; runs rewritten T-SQL and writes the TDS replies.
using System.Globalization;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

public sealed class Engine : IDisposable
{
    /// <summary>Chinese_PRC_CI_AS: LCID 0x0804, ignore case, kana and width; sort id 0.</summary>
    public static readonly byte[] Collation = { 0x04, 0x08, 0xD0, 0x00, 0x00 };
    private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    private readonly string database;
    private readonly SqliteConnection conn;
    private readonly HashSet<string> attached = new(StringComparer.OrdinalIgnoreCase);
    private long transactionId;
    private bool inTransaction;

    public Engine(string database)
    {
        this.database = database;
        conn = new SqliteConnection($"Data Source={DbPath(database)};Default Timeout=30;Pooling=False");
        conn.Open();
        using (SqliteCommand c = conn.CreateCommand()) { c.CommandText = "PRAGMA journal_mode=WAL"; c.ExecuteNonQuery(); }
        Functions.Register(conn);
        conn.CreateFunction("object_id", (object[] a) => ObjectId(a[0]?.ToString()));
        foreach (string f in Directory.GetFiles(Program.DataFolder, "*.db"))
        {
            Attach(Path.GetFileNameWithoutExtension(f));
        }
    }

    /// <summary>OBJECT_ID(name): the rowid of the table or view in the schema it names (tempdb.. is the session's temp), else NULL.</summary>
    private object ObjectId(string name)
    {
        if (name == null) return null;
        string[] parts = name.Split('.').Select(p => p.Trim('[', ']')).ToArray();
        string schema = parts.Length == 3 ? (parts[0].Equals("tempdb", StringComparison.OrdinalIgnoreCase) ? "temp" : parts[0].Equals(database, StringComparison.OrdinalIgnoreCase) ? "main" : parts[0]) : "main";
        if (parts[^1].StartsWith("#")) schema = "temp";
        using SqliteCommand c = conn.CreateCommand();
        // Only tables and views are looked up, and the value returned is a SQLite rowid, so
        // OBJECT_ID of a procedure gives NULL in this stub, while SQL Server also finds
        // procedures, functions and constraints.
        c.CommandText = $"SELECT rowid FROM \"{schema}\".sqlite_master WHERE type IN ('table', 'view') AND name = @n COLLATE NOCASE";
        c.Parameters.AddWithValue("@n", parts[^1]);
        return c.ExecuteScalar();
    }

    private static string DbPath(string db) => Path.Combine(Program.DataFolder, db + ".db");

    private void Attach(string db)
    {
        if (db.Equals(database, StringComparison.OrdinalIgnoreCase) || attached.Contains(db)) return;
        using SqliteCommand c = conn.CreateCommand();
        c.CommandText = $"ATTACH DATABASE '{DbPath(db).Replace("'", "''")}' AS \"{db}\"";
        c.ExecuteNonQuery();
        attached.Add(db);
    }

    public void Dispose() => conn.Dispose();

    private Dictionary<string, Dictionary<string, bool>> columnIsDate;

    /// <summary>
    /// The datetime/date columns that a statement's strings and parameters may meet: those of the table that an
    /// INSERT or UPDATE writes, and elsewhere the names that are datetime in every table that has them.
    /// </summary>
    private HashSet<string> DateColumns(List<Tok> t)
    {
        if (columnIsDate == null)
        {
            columnIsDate = new(StringComparer.OrdinalIgnoreCase);
            foreach (string schema in new[] { "main", "temp" }.Concat(attached))
            {
                using SqliteCommand c = conn.CreateCommand();
                c.CommandText = $"SELECT m.name, p.name, p.type FROM \"{schema}\".sqlite_master m JOIN pragma_table_info(m.name, '{schema}') p WHERE m.type IN ('table', 'view')";
                using SqliteDataReader r = c.ExecuteReader();
                while (r.Read())
                {
                    if (!columnIsDate.TryGetValue(r.GetString(0), out var cols)) columnIsDate[r.GetString(0)] = cols = new(StringComparer.OrdinalIgnoreCase);
                    cols[r.GetString(1)] = r.GetString(2).StartsWith("date", StringComparison.OrdinalIgnoreCase);
                }
            }
        }
        HashSet<string> set = new(columnIsDate.Values.SelectMany(c => c.Keys).Distinct(StringComparer.OrdinalIgnoreCase)
            .Where(name => columnIsDate.Values.All(c => !c.TryGetValue(name, out bool d) || d)), StringComparer.OrdinalIgnoreCase);
        int at = t.Count > 1 && t[0].Is("INSERT") ? (t[1].Is("INTO") ? 2 : 1) : t.Count > 1 && t[0].Is("UPDATE") ? 1 : -1;
        if (at > 0)
        {
            int open = t.FindIndex(at, x => x.IsOp("(") || x.Is("SET") || x.Is("VALUES") || x.Is("SELECT"));
            string table = (open < 0 ? t[^1] : t[open - 1]).Text;
            if (columnIsDate.TryGetValue(table, out var cols))
            {
                foreach (var col in cols) { if (col.Value) set.Add(col.Key); else set.Remove(col.Key); }
            }
        }
        return set;
    }

    /// <summary>With STANDIN_TRACE set, each rewritten statement and each error goes to that file.</summary>
    private static void Trace(string line)
    {
        string file = Environment.GetEnvironmentVariable("STANDIN_TRACE");
        if (!string.IsNullOrEmpty(file)) lock (Inv) File.AppendAllText(file, line + Environment.NewLine);
    }

    public static string FormatDate(DateTime d) => d.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv);

    // ---- transactions (transaction-manager requests and T-SQL) ----
    public byte[] Begin()
    {
        // BEGIN does not nest here: a second BEGIN only raises the id, and the first COMMIT ends
        // everything, whereas SQL Server counts @@TRANCOUNT and commits only at the outermost
        // COMMIT.
        if (!inTransaction) Run("BEGIN");
        inTransaction = true;
        return BitConverter.GetBytes(++transactionId);
    }

    public byte[] Commit()
    {
        // With no open transaction, COMMIT and ROLLBACK do nothing here, whereas SQL Server raises
        // an error for a COMMIT or ROLLBACK that has no matching BEGIN TRANSACTION.
        if (inTransaction) Run("COMMIT");
        inTransaction = false;
        return BitConverter.GetBytes(transactionId);
    }

    public byte[] Rollback()
    {
        if (inTransaction) Run("ROLLBACK");
        inTransaction = false;
        return BitConverter.GetBytes(transactionId);
    }

    /// <summary>A pooled connection is reused: roll back and drop the session's temporary tables.</summary>
    public void Reset()
    {
        Rollback();
        List<string> temps = new();
        using (SqliteCommand c = conn.CreateCommand())
        {
            c.CommandText = "SELECT name FROM temp.sqlite_master WHERE type='table'";
            using SqliteDataReader r = c.ExecuteReader();
            while (r.Read()) temps.Add(r.GetString(0));
        }
        foreach (string name in temps) Run($"DROP TABLE temp.\"{name}\"");
    }

    private void Run(string sql)
    {
        using SqliteCommand c = conn.CreateCommand();
        c.CommandText = sql;
        c.ExecuteNonQuery();
    }

    public static IEnumerable<string> DeclaredParameters(string decl)
    {
        if (string.IsNullOrEmpty(decl)) yield break;
        foreach (Match m in Regex.Matches(decl, @"(@[\w@#$]+)\s+\w+")) yield return m.Groups[1].Value;
    }

    // ---- execution ----
    /// <summary>Runs a batch (or sp_executesql text) and writes its replies; an error ends it with an ERROR token.</summary>
    public void Execute(string sql, Dictionary<string, object> ps, TokenWriter w, bool inProc)
    {
        try
        {
            // The first failing statement ends the whole batch, unlike SQL Server, where many
            // errors, a duplicate key among them, end only that statement and the batch goes on.
            RunList(Translator.Split(Translator.Tokenize(sql)), ps, w, inProc);
            if (inProc) { w.ReturnStatus(0); w.Done(0, 0, 0, 0xFE); }
            else w.Done(0, 0, 0);
        }
        catch (Exception e) when (e is TdsError or SqliteException or FormatException or InvalidOperationException or ArgumentException)
        {
            Trace("ERROR " + e.Message + " IN " + sql);
            w.Error(ErrorNumber(e), ErrorMessage(e));
            w.Done(0x0002, 0, 0, inProc ? (byte)0xFE : (byte)0xFD);
        }
    }

    public void ExecuteProcedure(string name, List<(string Name, object Value)> args, TokenWriter w)
    {
        try
        {
            CallProcedure(name, args, w);
            w.Done(0, 0, 0, 0xFE);
        }
        catch (Exception e) when (e is TdsError or SqliteException or FormatException or InvalidOperationException or ArgumentException)
        {
            w.Error(ErrorNumber(e), ErrorMessage(e));
            w.Done(0x0002, 0, 0, 0xFE);
        }
    }

    private static bool IsDuplicateKey(Exception e) => e is SqliteException se && se.SqliteErrorCode == 19 && se.Message.Contains("UNIQUE");

    /// <summary>SQL Server's numbers: 2627 for a duplicate key, else the stand-in's own error or 50000.</summary>
    private static int ErrorNumber(Exception e) => e is TdsError te ? te.Number : IsDuplicateKey(e) ? 2627 : 50000;

    /// <summary>A duplicate key is reported in the words of a Chinese SQL Server, which the callers look for.</summary>
    private static string ErrorMessage(Exception e) => IsDuplicateKey(e) ? "违反了 PRIMARY KEY 约束。不能在对象中插入重复键。" + e.Message : e.Message;

    private void CallProcedure(string name, List<(string Name, object Value)> args, TokenWriter w)
    {
        name = name.Split('.').Last().Trim('[', ']');
        string text = null;
        try
        {
            using SqliteCommand c = conn.CreateCommand();
            c.CommandText = "SELECT body FROM __procs WHERE name = @n";
            c.Parameters.AddWithValue("@n", name);
            text = c.ExecuteScalar() as string;
        }
        catch (SqliteException) { }
        if (text == null) throw new TdsError(2812, $"Could not find stored procedure '{name}'.");
        List<Tok> t = Translator.Tokenize(text);
        int asAt = t.FindIndex(x => x.Is("AS"));
        // parameters: @name type [= default] [OUTPUT], between the name and AS
        Dictionary<string, object> ps = new(StringComparer.OrdinalIgnoreCase);
        List<string> order = new();
        List<Tok> decl = t.Skip(3).Take(asAt - 3).ToList();
        for (int i = 0; i < decl.Count; i++)
        {
            if (decl[i].Kind == TokKind.Word && decl[i].Text.StartsWith("@"))
            {
                order.Add(decl[i].Text);
                ps[decl[i].Text] = null;
                int eq = decl.FindIndex(i, x => x.IsOp("=") || x.IsOp(","));
                if (eq >= 0 && decl[eq].IsOp("=")) ps[decl[i].Text] = Literal(decl[eq + 1], ps);
            }
        }
        for (int i = 0; i < args.Count; i++)
        {
            string key = string.IsNullOrEmpty(args[i].Name) ? (i < order.Count ? order[i] : null) : args[i].Name;
            if (key != null) ps[key] = args[i].Value;
        }
        RunList(Translator.Split(t.Skip(asAt + 1).ToList()), ps, w, true);
        // The return status is fixed at 0 and no OUTPUT values are written back, unlike SQL
        // Server, which returns the procedure's RETURN value and its OUTPUT parameters.
        w.ReturnStatus(0);
    }

    private static object Literal(Tok k, Dictionary<string, object> ps)
    {
        if (k.Kind == TokKind.Str) return k.Text;
        if (k.Kind == TokKind.Num) return k.Text.Contains('.') ? double.Parse(k.Text, Inv) : long.Parse(k.Text, Inv);
        if (k.Kind == TokKind.Word && k.Text.StartsWith("@")) return ps.TryGetValue(k.Text, out object v) ? v : null;
        return null;
    }

    private void RunList(List<Stmt> list, Dictionary<string, object> ps, TokenWriter w, bool inProc)
    {
        foreach (Stmt s in list)
        {
            if (s.Condition != null)
            {
                List<Tok> q = new() { new Tok(TokKind.Word, "SELECT"), new Tok(TokKind.Word, "CASE"), new Tok(TokKind.Word, "WHEN") };
                q.AddRange(s.Condition);
                q.AddRange(Translator.Tokenize("THEN 1 ELSE 0 END"));
                bool yes = Convert.ToInt64(Scalar(q, ps)) == 1;
                RunList(yes ? s.Then : s.Else, ps, w, inProc);
            }
            else RunStatement(s.Tokens, ps, w, inProc);
        }
    }

    private object Scalar(List<Tok> toks, Dictionary<string, object> ps)
    {
        using SqliteCommand c = Command(toks, ps, new());
        object v = c.ExecuteScalar();
        return v is DBNull ? null : v;
    }

    private SqliteCommand Command(List<Tok> toks, Dictionary<string, object> ps, Dictionary<string, string> hints)
    {
        SqliteCommand c = conn.CreateCommand();
        c.CommandText = Translator.Rewrite(toks, database, ps, hints, Attach, DateColumns(toks));
        Trace(c.CommandText);
        foreach (var p in ps) c.Parameters.AddWithValue(p.Key.StartsWith("@") ? p.Key : "@" + p.Key, ToSqlite(p.Value));
        return c;
    }

    /// <summary>
    /// Decimals become doubles, so a value such as 0.1 is kept only approximately, unlike SQL
    /// Server's exact decimal type.
    /// </summary>
    private static object ToSqlite(object v) => v switch
    {
        null => DBNull.Value,
        DateTime d => FormatDate(d),
        bool b => b ? 1L : 0L,
        decimal m => (double)m,
        float f => (double)f,
        int i => (long)i,
        short sh => (long)sh,
        byte by => (long)by,
        TimeSpan ts => ts.ToString(),
        _ => v
    };

    private void RunStatement(List<Tok> t, Dictionary<string, object> ps, TokenWriter w, bool inProc)
    {
        byte done = inProc ? (byte)0xFF : (byte)0xFD;
        List<string> triggers = new();
        string lead = t[0].Kind == TokKind.Word ? t[0].Text.ToUpperInvariant() : "";
        string second = t.Count > 1 ? t[1].Text.ToUpperInvariant() : "";
        switch (lead)
        {
            // PRINT sends no message, USE does not switch database, and RETURN is skipped so the
            // statements after it still run, whereas SQL Server leaves the batch or procedure at
            // RETURN.
            case "PRINT": case "USE": case "RETURN": case "GO": case "END": return;
            case "SET":
                // SET options such as NOCOUNT are ignored, so row counts are still sent where SQL
                // Server would leave them out.
                if (!second.StartsWith("@")) return;
                ps[t[1].Text] = Scalar(new List<Tok> { new Tok(TokKind.Word, "SELECT") }.Concat(t.Skip(3)).ToList(), ps);
                return;
            case "DECLARE":
                foreach (List<Tok> part in SplitTop(t.Skip(1).ToList()))
                {
                    int eq = part.FindIndex(x => x.IsOp("="));
                    ps[part[0].Text] = eq < 0 ? null : Scalar(new List<Tok> { new Tok(TokKind.Word, "SELECT") }.Concat(part.Skip(eq + 1)).ToList(), ps);
                }
                return;
            case "BEGIN": Begin(); return;
            case "COMMIT": Commit(); return;
            case "ROLLBACK": Rollback(); return;
            case "EXEC": case "EXECUTE":
                {
                    List<(string, object)> args = new();
                    foreach (List<Tok> a in SplitTop(t.Skip(2).ToList()))
                    {
                        if (a.Count >= 3 && a[1].IsOp("=")) args.Add((a[0].Text, Literal(a[2], ps)));
                        else if (a.Count == 2 && a[0].IsOp("-")) args.Add(("", -Convert.ToDouble(Literal(a[1], ps))));
                        else args.Add(("", Literal(a[0], ps)));
                    }
                    CallProcedure(t[1].Text, args, w);
                    w.Done(0x0001, 0, 0, 0xFE);
                    return;
                }
            case "CREATE":
                // a schema other than dbo is kept as a database of that name: schema.table reaches it
                if (second == "SCHEMA") { Attach(t[2].Text); return; }
                if (second is "PROCEDURE" or "PROC")
                {
                    Run("CREATE TABLE IF NOT EXISTS __procs (name TEXT PRIMARY KEY COLLATE NOCASE, body TEXT)");
                    using SqliteCommand c = conn.CreateCommand();
                    c.CommandText = "INSERT OR REPLACE INTO __procs (name, body) VALUES (@n, @b)";
                    c.Parameters.AddWithValue("@n", t[2].Text.Split('.').Last());
                    c.Parameters.AddWithValue("@b", string.Join(" ", t.Select(x => x.ToString())));
                    c.ExecuteNonQuery();
                    return;
                }
                if (second == "TABLE" && !t[2].Text.StartsWith("#")) t = Ddl.CreateTable(t, triggers);
                break;
            case "SELECT":
                if (second.StartsWith("@") && t.Count > 2 && t[2].IsOp("="))
                {
                    // SELECT @a = expr, @b = expr FROM ...: the first row's values go into the variables
                    List<string> vars = new();
                    List<Tok> q = new();
                    int depth = 0;
                    for (int i = 0; i < t.Count; i++)
                    {
                        if (t[i].IsOp("(")) depth++;
                        if (t[i].IsOp(")")) depth--;
                        if (depth == 0 && t[i].Kind == TokKind.Word && t[i].Text.StartsWith("@") && i + 1 < t.Count && t[i + 1].IsOp("=") && (t[i - 1].Is("SELECT") || t[i - 1].IsOp(",")))
                        {
                            vars.Add(t[i].Text);
                            i++;
                            continue;
                        }
                        q.Add(t[i]);
                    }
                    using SqliteCommand c = Command(q, ps, new());
                    using SqliteDataReader r = c.ExecuteReader();
                    // The first row supplies the values; when a query returns several rows, SQL
                    // Server assigns those of the last.
                    if (r.Read()) for (int i = 0; i < vars.Count; i++) ps[vars[i]] = r.IsDBNull(i) ? null : r.GetValue(i);
                    return;
                }
                int into = IndexAtTop(t, "INTO");
                if (into > 0)
                {
                    // SELECT ... INTO #t FROM ... → CREATE TEMP TABLE "#t" AS SELECT ... FROM ...
                    Tok target = t[into + 1];
                    List<Tok> q = Translator.Tokenize("CREATE TEMP TABLE");
                    q.Add(target);
                    q.Add(new Tok(TokKind.Word, "AS"));
                    q.AddRange(t.Take(into));
                    q.AddRange(t.Skip(into + 2));
                    t = q;
                    lead = "CREATE";
                }
                break;
        }
        if (lead == "CREATE" && second == "TABLE" && t.Count > 2 && t[2].Text.StartsWith("#"))
        {
            t = new List<Tok>(t);
            t.Insert(1, new Tok(TokKind.Word, "TEMP"));
        }
        Dictionary<string, string> hints = new(StringComparer.OrdinalIgnoreCase);
        using (SqliteCommand cmd = Command(t, ps, hints))
        {
            int curCmd = lead switch { "SELECT" or "WITH" => 0xC1, "INSERT" => 0xC3, "DELETE" or "TRUNCATE" => 0xC4, "UPDATE" => 0xC5, _ => 0 };
            using SqliteDataReader r = cmd.ExecuteReader();
            if (r.FieldCount > 0)
            {
                List<object[]> rows = new();
                while (r.Read())
                {
                    object[] v = new object[r.FieldCount];
                    r.GetValues(v);
                    rows.Add(v);
                }
                Column[] cols = new Column[r.FieldCount];
                for (int i = 0; i < cols.Length; i++)
                {
                    string decl = null;
                    try { decl = r.GetDataTypeName(i); } catch (InvalidOperationException) { }
                    if (decl is "INTEGER" or "REAL" or "TEXT" or "BLOB" or "") decl = null;
                    if (decl == null) hints.TryGetValue(r.GetName(i), out decl);
                    cols[i] = Types.ColumnFor(r.GetName(i), decl, rows.Select(x => x[i]));
                }
                w.ColMetadata(cols);
                foreach (object[] row in rows)
                {
                    for (int i = 0; i < cols.Length; i++) row[i] = Types.Convert(row[i], cols[i].Type);
                    w.Row(cols, row);
                }
                w.Done(0x0011, 0xC1, rows.Count, done);
            }
            else
            {
                w.Done(curCmd != 0 ? 0x0011 : 0x0001, curCmd, curCmd != 0 ? r.RecordsAffected : 0, done);
            }
        }
        foreach (string trigger in triggers) Run(trigger);
        if (lead is "CREATE" or "ALTER" or "DROP") columnIsDate = null;
    }

    private static int IndexAtTop(List<Tok> t, string word)
    {
        int depth = 0;
        for (int i = 0; i < t.Count; i++)
        {
            if (t[i].IsOp("(")) depth++;
            else if (t[i].IsOp(")")) depth--;
            else if (depth == 0 && t[i].Is(word)) return i;
        }
        return -1;
    }

    private static List<List<Tok>> SplitTop(List<Tok> t)
    {
        List<List<Tok>> parts = new() { new() };
        int depth = 0;
        foreach (Tok k in t)
        {
            if (k.IsOp("(")) depth++;
            if (k.IsOp(")")) depth--;
            if (depth == 0 && k.IsOp(",")) { parts.Add(new()); continue; }
            parts[^1].Add(k);
        }
        return parts.Where(p => p.Count > 0).ToList();
    }

    // ---- init script ----
    /// <summary>Runs a T-SQL script split by GO; USE [db] switches to that database (its file is created).</summary>
    public static void RunScript(string script)
    {
        string db = "master";
        Engine e = null;
        try
        {
            foreach (string batch in Regex.Split(script, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
            {
                List<Tok> toks = Translator.Tokenize(batch);
                if (toks.Count == 0) continue;
                if (toks[0].Is("USE"))
                {
                    db = toks[1].Text;
                    e?.Dispose();
                    e = new Engine(db);
                    continue;
                }
                // CREATE DATABASE is skipped, and USE of a database that does not exist creates
                // its file here, where SQL Server would fail.
                if (toks[0].Is("CREATE") && toks[1].Is("DATABASE")) continue;
                e ??= new Engine(db);
                e.RunList(Translator.Split(toks), new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase), new TokenWriter(), false);
            }
        }
        finally
        {
            e?.Dispose();
        }
    }
}
