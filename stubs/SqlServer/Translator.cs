// Stand-in for SQL Server: splits T-SQL into statements and rewrites each for SQLite.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn;

public enum TokKind { Word, Quoted, Str, Num, Op }

public sealed record Tok(TokKind Kind, string Text)
{
    public bool Is(string word) => (Kind == TokKind.Word) && Text.Equals(word, StringComparison.OrdinalIgnoreCase);
    public bool IsOp(string op) => Kind == TokKind.Op && Text == op;
    public override string ToString() => Kind switch
    {
        TokKind.Quoted => "\"" + Text.Replace("\"", "\"\"") + "\"",
        TokKind.Str => "'" + Text.Replace("'", "''") + "'",
        _ => Text
    };
}

/// <summary>A statement, or an IF with its branches.</summary>
public sealed class Stmt
{
    public List<Tok> Tokens = new();
    public List<Tok> Condition;
    public List<Stmt> Then, Else;
}

public static class Translator
{
    private static readonly HashSet<string> StatementStarts = new(StringComparer.OrdinalIgnoreCase)
    {
        "SELECT", "INSERT", "UPDATE", "DELETE", "DECLARE", "SET", "IF", "ELSE", "BEGIN", "END", "CREATE", "DROP",
        "ALTER", "TRUNCATE", "EXEC", "EXECUTE", "WITH", "RETURN", "PRINT", "COMMIT", "ROLLBACK", "USE", "WHILE", "MERGE"
    };

    public static List<Tok> Tokenize(string sql)
    {
        List<Tok> toks = new();
        int i = 0, n = sql.Length;
        while (i < n)
        {
            char c = sql[i];
            if (char.IsWhiteSpace(c)) { i++; continue; }
            if (c == '-' && i + 1 < n && sql[i + 1] == '-') { while (i < n && sql[i] != '\n') i++; continue; }
            if (c == '/' && i + 1 < n && sql[i + 1] == '*') { int e = sql.IndexOf("*/", i + 2, StringComparison.Ordinal); i = e < 0 ? n : e + 2; continue; }
            if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < n && sql[i + 1] == '\''))
            {
                if (c != '\'') i++;
                StringBuilder sb = new();
                i++;
                while (i < n)
                {
                    if (sql[i] == '\'') { if (i + 1 < n && sql[i + 1] == '\'') { sb.Append('\''); i += 2; continue; } i++; break; }
                    sb.Append(sql[i++]);
                }
                toks.Add(new Tok(TokKind.Str, sb.ToString()));
                continue;
            }
            if (c == '[' || c == '"')
            {
                char close = c == '[' ? ']' : '"';
                StringBuilder sb = new();
                i++;
                while (i < n)
                {
                    if (sql[i] == close) { if (i + 1 < n && sql[i + 1] == close) { sb.Append(close); i += 2; continue; } i++; break; }
                    sb.Append(sql[i++]);
                }
                toks.Add(new Tok(TokKind.Quoted, sb.ToString()));
                continue;
            }
            if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(sql[i + 1])))
            {
                int s = i;
                while (i < n && (char.IsDigit(sql[i]) || sql[i] == '.')) i++;
                if (i < n && (sql[i] == 'e' || sql[i] == 'E') && i + 1 < n && (char.IsDigit(sql[i + 1]) || sql[i + 1] == '-' || sql[i + 1] == '+')) { i += 2; while (i < n && char.IsDigit(sql[i])) i++; }
                toks.Add(new Tok(TokKind.Num, sql.Substring(s, i - s)));
                continue;
            }
            if (char.IsLetter(c) || c == '_' || c == '@' || c == '#')
            {
                int s = i;
                while (i < n && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '@' || sql[i] == '#' || sql[i] == '$')) i++;
                toks.Add(new Tok(TokKind.Word, sql.Substring(s, i - s)));
                continue;
            }
            string two = i + 1 < n ? sql.Substring(i, 2) : "";
            if (two is ">=" or "<=" or "<>" or "!=" or "!<" or "!>" or "||" or "+=" or "-=")
            {
                toks.Add(new Tok(TokKind.Op, two)); i += 2; continue;
            }
            toks.Add(new Tok(TokKind.Op, c.ToString()));
            i++;
        }
        return toks;
    }

    /// <summary>Splits a batch into statements (T-SQL needs no semicolons) with IF/ELSE and BEGIN/END blocks.</summary>
    public static List<Stmt> Split(List<Tok> toks)
    {
        int pos = 0;
        return ParseBlock(toks, ref pos, false);
    }

    private static List<Stmt> ParseBlock(List<Tok> t, ref int pos, bool untilEnd)
    {
        List<Stmt> list = new();
        while (pos < t.Count)
        {
            if (t[pos].IsOp(";")) { pos++; continue; }
            if (untilEnd && t[pos].Is("END")) { pos++; break; }
            list.Add(ParseStatement(t, ref pos));
        }
        return list;
    }

    private static Stmt ParseStatement(List<Tok> t, ref int pos)
    {
        Tok first = t[pos];
        if (first.Is("BEGIN") && !(pos + 1 < t.Count && (t[pos + 1].Is("TRAN") || t[pos + 1].Is("TRANSACTION"))))
        {
            pos++;
            return new Stmt { Condition = new List<Tok> { new Tok(TokKind.Num, "1") }, Then = ParseBlock(t, ref pos, true), Else = new() };
        }
        if (first.Is("IF"))
        {
            pos++;
            List<Tok> cond = new();
            int depth = 0;
            while (pos < t.Count && !(depth == 0 && cond.Count > 0 && t[pos].Kind == TokKind.Word && StatementStarts.Contains(t[pos].Text)))
            {
                if (t[pos].IsOp("(")) depth++;
                if (t[pos].IsOp(")")) depth--;
                cond.Add(t[pos++]);
            }
            Stmt s = new Stmt { Condition = cond, Then = new List<Stmt> { ParseStatement(t, ref pos) }, Else = new() };
            while (pos < t.Count && t[pos].IsOp(";")) pos++;
            if (pos < t.Count && t[pos].Is("ELSE"))
            {
                pos++;
                s.Else.Add(ParseStatement(t, ref pos));
            }
            return s;
        }
        Stmt stmt = new Stmt();
        int d = 0;
        string lead = first.Kind == TokKind.Word ? first.Text.ToUpperInvariant() : "";
        bool seenValues = false, seenSet = false, seenMain = false, seenAs = false;
        int cases = 0;
        stmt.Tokens.Add(t[pos++]);
        while (pos < t.Count)
        {
            Tok k = t[pos];
            if (d == 0 && k.IsOp(";")) break;
            if (d == 0 && k.Kind == TokKind.Word && StatementStarts.Contains(k.Text))
            {
                Tok prev = stmt.Tokens[^1];
                string w = k.Text.ToUpperInvariant();
                bool continues = (lead == "CREATE" && seenAs) || w switch
                {
                    "SELECT" => prev.Is("UNION") || prev.Is("ALL") || prev.Is("EXCEPT") || prev.Is("INTERSECT") || prev.IsOp("(")
                        || (lead == "INSERT" && !seenValues) || (lead == "WITH" && !seenMain) || (lead == "CREATE" && seenAs)
                        || (lead == "DECLARE" && prev.Is("CURSOR")),
                    "SET" => lead == "UPDATE" && !seenSet,
                    "INSERT" or "UPDATE" or "DELETE" => lead == "WITH" && !seenMain,
                    "WITH" => false,
                    "END" or "ELSE" => cases > 0 || (lead == "CREATE" && seenAs),
                    "BEGIN" => lead == "CREATE" && seenAs,
                    _ => lead == "CREATE" && seenAs
                };
                if (lead == "WITH" && !seenMain && prev.IsOp(")") && w is "SELECT" or "INSERT" or "UPDATE" or "DELETE") { seenMain = true; continues = true; }
                if (!continues) break;
                if (w == "SET") seenSet = true;
            }
            if (k.Is("CASE")) cases++;
            if (k.Is("END") && cases > 0) cases--;
            if (k.IsOp("(")) d++;
            if (k.IsOp(")")) d--;
            if ((d == 0 && k.Is("VALUES")) || k.Is("SELECT")) seenValues = true;
            if (d == 0 && k.Is("AS")) seenAs = true;
            stmt.Tokens.Add(k);
            pos++;
        }
        return stmt;
    }

    public static readonly Regex DateLike = new(@"^(\d{4})[-/](\d{1,2})[-/](\d{1,2})(?:[ T](\d{1,2}):(\d{1,2})(?::(\d{1,2})(?:\.(\d{1,7}))?)?)?$", RegexOptions.Compiled);

    /// <summary>'2020-1-1' and '2020/01/05 08:00' become the stored form 'yyyy-MM-dd HH:mm:ss.fff'.</summary>
    public static string NormalizeDate(string s)
    {
        // Only year-first dates with separators match. Other strings SQL Server converts to
        // datetime, such as '20200105' or 'Jan 5 2020', are returned unchanged here.
        Match m = DateLike.Match(s.Trim());
        if (!m.Success) return s;
        try
        {
            int G(int i) => m.Groups[i].Success ? int.Parse(m.Groups[i].Value) : 0;
            DateTime d = new DateTime(G(1), G(2), G(3), G(4), G(5), G(6));
            if (m.Groups[7].Success) d = d.AddTicks((long)(double.Parse("0." + m.Groups[7].Value, CultureInfo.InvariantCulture) * TimeSpan.TicksPerSecond));
            return Engine.FormatDate(d);
        }
        catch (ArgumentOutOfRangeException)
        {
            return s;
        }
    }

    private static int Close(List<Tok> t, int open)
    {
        int d = 0;
        for (int i = open; i < t.Count; i++)
        {
            if (t[i].IsOp("(")) d++;
            else if (t[i].IsOp(")") && --d == 0) return i;
        }
        return t.Count - 1;
    }

    private static string Join(IEnumerable<Tok> toks) => string.Join(" ", toks.Select(x => x.ToString()));

    /// <summary>
    /// Rewrites one statement's tokens for SQLite. Type hints: alias → T-SQL type of a CAST in that select item.
    /// </summary>
    /// <summary>
    /// The strings and parameters that meet a datetime column (compared with it, BETWEEN its bounds, or the value
    /// an INSERT gives it): SQL Server converts them to datetime there, so they are turned into the stored form.
    /// </summary>
    private static HashSet<int> DateOperands(List<Tok> t, ISet<string> dateColumns)
    {
        HashSet<int> marks = new();
        bool IsValue(int i) => i >= 0 && i < t.Count && (t[i].Kind == TokKind.Str || (t[i].Kind == TokKind.Word && t[i].Text.StartsWith("@") && !t[i].Text.StartsWith("@@")));
        bool IsDateCol(int i) => i >= 0 && i < t.Count && (t[i].Kind == TokKind.Word || t[i].Kind == TokKind.Quoted) && dateColumns.Contains(t[i].Text);
        for (int i = 0; i < t.Count; i++)
        {
            if (t[i].Kind == TokKind.Op && t[i].Text is "=" or "<>" or "!=" or "<" or ">" or "<=" or ">=")
            {
                if (IsDateCol(i - 1) && IsValue(i + 1)) marks.Add(i + 1);
                if (IsValue(i - 1) && IsDateCol(i + 1)) marks.Add(i - 1);
            }
            if (t[i].Is("BETWEEN") && IsDateCol(i - 1) && IsValue(i + 1) && i + 3 < t.Count && t[i + 2].Is("AND") && IsValue(i + 3))
            {
                marks.Add(i + 1);
                marks.Add(i + 3);
            }
            if (t[i].Is("INSERT"))
            {
                int open = t.FindIndex(i, x => x.IsOp("("));
                int values = t.FindIndex(i, x => x.Is("VALUES"));
                if (open < 0 || values < open) continue;
                List<bool> isDate = new();
                for (int j = open + 1; j < t.Count && !t[j].IsOp(")"); j++) if (!t[j].IsOp(",")) isDate.Add(dateColumns.Contains(t[j].Text));
                int k = values + 1;
                while (k < t.Count && t[k].IsOp("("))
                {
                    int col = 0, depth = 0, start = k + 1;
                    for (k++; k < t.Count; k++)
                    {
                        if (t[k].IsOp("(")) depth++;
                        else if (t[k].IsOp(")") && depth-- == 0) break;
                        else if (depth == 0 && t[k].IsOp(",")) { col++; start = k + 1; continue; }
                        if (depth == 0 && k == start && col < isDate.Count && isDate[col] && IsValue(k) && (t[k + 1].IsOp(",") || t[k + 1].IsOp(")"))) marks.Add(k);
                    }
                    k++;
                    if (k < t.Count && t[k].IsOp(",")) k++;
                }
            }
        }
        return marks;
    }

    private static readonly HashSet<string> JoinWords = new(StringComparer.OrdinalIgnoreCase) { "JOIN", "LEFT", "RIGHT", "INNER", "FULL", "CROSS" };

    /// <summary>
    /// SQL Server's deferred ON (a JOIN b JOIN c ON x ON y) becomes a parenthesised group (a JOIN (b JOIN c ON x) ON y),
    /// as SQLite wants it.
    /// </summary>
    private static List<Tok> NestJoins(List<Tok> t)
    {
        List<Tok> outp = new();
        Dictionary<int, bool> inOn = new();
        Stack<int> groups = new();
        int depth = 0;
        for (int i = 0; i < t.Count; i++)
        {
            Tok k = t[i];
            if (k.Is("ON") && inOn.GetValueOrDefault(depth) && groups.Count > 0 && groups.Peek() == depth)
            {
                outp.Add(new Tok(TokKind.Op, ")"));
                groups.Pop();
            }
            outp.Add(k);
            if (k.IsOp("(")) depth++;
            else if (k.IsOp(")")) depth--;
            else if (k.Is("ON")) inOn[depth] = true;
            else if (k.Is("JOIN"))
            {
                inOn[depth] = false;
                // the table after JOIN: a name (a.b), then an alias; another JOIN before its ON opens a group
                int j = i + 1;
                while (j + 1 < t.Count && t[j + 1].IsOp(".")) j += 2;
                if (j + 1 < t.Count && t[j + 1].Is("AS")) j += 2;
                else if (j + 1 < t.Count && t[j + 1].Kind is TokKind.Word or TokKind.Quoted && !JoinWords.Contains(t[j + 1].Text) && !t[j + 1].Is("ON") && !t[j + 1].Is("WHERE")) j++;
                if (j < t.Count && i + 1 < t.Count && !t[i + 1].IsOp("(") && j + 1 < t.Count && t[j + 1].Kind == TokKind.Word && JoinWords.Contains(t[j + 1].Text))
                {
                    outp.Add(new Tok(TokKind.Op, "("));
                    groups.Push(depth);
                }
            }
        }
        return outp;
    }

    public static string Rewrite(List<Tok> src, string database, IDictionary<string, object> ps, Dictionary<string, string> hints, Action<string> attach, ISet<string> dateColumns)
    {
        List<Tok> t = new(src);
        // names: db.dbo.t, db..t, dbo.t, tempdb..#t
        for (int i = 0; i < t.Count; i++)
        {
            bool nameTok(int j) => j >= 0 && j < t.Count && (t[j].Kind == TokKind.Quoted || (t[j].Kind == TokKind.Word && !t[j].Text.StartsWith("@")));
            if (nameTok(i) && i + 2 < t.Count && t[i + 1].IsOp(".") && ((t[i + 2].Text.Equals("dbo", StringComparison.OrdinalIgnoreCase) && i + 3 < t.Count && t[i + 3].IsOp(".")) || t[i + 2].IsOp(".")))
            {
                string db = t[i].Text;
                int skip = t[i + 2].IsOp(".") ? 2 : 3;
                t.RemoveRange(i + 1, skip - 1);
                if (db.Equals("tempdb", StringComparison.OrdinalIgnoreCase)) t[i] = new Tok(TokKind.Word, "temp");
                else if (db.Equals(database, StringComparison.OrdinalIgnoreCase)) t[i] = new Tok(TokKind.Word, "main");
                else { attach(db); t[i] = new Tok(TokKind.Quoted, db); }
                continue;
            }
            if ((t[i].Text.Equals("dbo", StringComparison.OrdinalIgnoreCase) && t[i].Kind != TokKind.Str) && i + 1 < t.Count && t[i + 1].IsOp(".") && !(i > 0 && t[i - 1].IsOp(".")))
            {
                t.RemoveRange(i, 2);
                i--;
            }
        }
        t = NestJoins(t);
        // INSERT INTO t (cols) (SELECT ...): SQLite takes the SELECT without its parentheses
        if (t.Count > 0 && t[0].Is("INSERT"))
        {
            int open = t.FindIndex(x => x.IsOp("("));
            int close = open < 0 ? -1 : Close(t, open);
            if (close > 0 && close + 2 < t.Count && t[close + 1].IsOp("(") && t[close + 2].Is("SELECT"))
            {
                int end = Close(t, close + 1);
                t.RemoveAt(end);
                t.RemoveAt(close + 1);
            }
        }
        HashSet<int> dateOperands = DateOperands(t, dateColumns);
        // CAST type hints by alias
        for (int i = 0; i < t.Count; i++)
        {
            if (!t[i].Is("AS") || i + 1 >= t.Count || (t[i + 1].Kind != TokKind.Quoted && t[i + 1].Kind != TokKind.Word) || (i > 0 && t[i - 1].IsOp("(") )) continue;
            int d = 0, start = i - 1;
            for (; start >= 0; start--)
            {
                if (t[start].IsOp(")")) d++;
                else if (t[start].IsOp("(")) { if (d == 0) break; d--; }
                else if (d == 0 && (t[start].IsOp(",") || t[start].Is("SELECT") || t[start].Is("DISTINCT"))) break;
            }
            for (int j = start + 1; j < i; j++)
            {
                if (t[j].Is("CAST") && j + 1 < i && t[j + 1].IsOp("("))
                {
                    int close = Close(t, j + 1);
                    int asAt = t.FindLastIndex(close, close - j, x => x.Is("AS"));
                    if (asAt > j) hints[t[i + 1].Text] = string.Concat(t.Skip(asAt + 1).Take(close - asAt - 1).Select(x => x.Text)).ToLowerInvariant();
                    break;
                }
            }
        }
        StringBuilder sb = new();
        List<string> limits = new();
        Stack<(int depth, string limit)> tops = new();
        int depth = 0;
        for (int i = 0; i < t.Count; i++)
        {
            Tok k = t[i];
            Tok next = i + 1 < t.Count ? t[i + 1] : null;
            Tok prev = i > 0 ? t[i - 1] : null;
            string outText = k.ToString();
            if (k.IsOp("(")) depth++;
            if (k.IsOp(")"))
            {
                while (tops.Count > 0 && tops.Peek().depth == depth) sb.Append(" LIMIT ").Append(tops.Pop().limit);
                depth--;
            }
            // a DateTime parameter is compared as datetime2 (EF6 sends DateTime.MinValue so); text converts to datetime
            if (dateOperands.Contains(i)) outText = k.Kind == TokKind.Str ? new Tok(TokKind.Str, NormalizeDate(k.Text)).ToString() : "tsql_cast(" + k.Text + (ps.TryGetValue(k.Text, out object pv) && pv is DateTime ? ",'datetime2')" : ",'datetime')");
            else if (k.Kind == TokKind.Word)
            {
                string w = k.Text.ToUpperInvariant();
                bool call = next != null && next.IsOp("(");
                if (w == "TOP" && prev != null && (prev.Is("SELECT") || prev.Is("DISTINCT")))
                {
                    string limit;
                    if (next.IsOp("(")) { int c = Close(t, i + 1); limit = Join(t.Skip(i + 1).Take(c - i)); i = c; }
                    else { limit = next.ToString(); i++; }
                    // PERCENT is dropped, so TOP (10) PERCENT yields LIMIT 10 and returns 10 rows,
                    // not ten percent of the rows as in SQL Server.
                    if (i + 1 < t.Count && t[i + 1].Is("PERCENT")) i++;
                    tops.Push((depth, limit));
                    continue;
                }
                if (w == "OFFSET" && next != null && depth >= 0 && i + 2 < t.Count && (t[i + 2].Is("ROWS") || t[i + 2].Is("ROW")))
                {
                    string offset = next.ToString();
                    i += 2;
                    string fetch = "-1";
                    if (i + 4 < t.Count && t[i + 1].Is("FETCH")) { fetch = t[i + 3].ToString(); i += 5; }
                    sb.Append(" LIMIT ").Append(fetch).Append(" OFFSET ").Append(offset);
                    continue;
                }
                // Some rewrites below behave differently from SQL Server. @@ROWCOUNT becomes
                // changes(), which counts only rows changed by INSERT, UPDATE or DELETE, not rows
                // a SELECT returned. @@IDENTITY and SCOPE_IDENTITY map to the same function, while
                // in SQL Server only @@IDENTITY includes rows inserted by triggers. NEWID gives
                // random hex text without a GUID's version bits. ISNULL becomes ifnull, which does
                // not convert the result to the first argument's type.
                if (k.Text.StartsWith("#")) outText = "\"" + k.Text + "\"";
                else if (w == "INSERT" && next != null && !next.Is("INTO")) outText = "INSERT INTO";
                else if (w == "DELETE" && next != null && !next.Is("FROM")) outText = "DELETE FROM";
                else if (w == "@@ROWCOUNT") outText = "changes()";
                else if (w == "@@IDENTITY") outText = "last_insert_rowid()";
                else if (w == "SCOPE_IDENTITY" && call) { outText = "last_insert_rowid"; }
                else if (w == "GETDATE" && call) { outText = "strftime('%Y-%m-%d %H:%M:%f','now','localtime')"; i += 2; }
                else if (w == "NEWID" && call) { outText = "upper(hex(randomblob(4))||'-'||hex(randomblob(2))||'-'||hex(randomblob(2))||'-'||hex(randomblob(2))||'-'||hex(randomblob(6)))"; i += 2; }
                else if (w == "ISNULL" && call) outText = "ifnull";
                else if (w == "SUBSTRING" && call) outText = "substr";
                else if ((w == "LEFT" || w == "RIGHT") && call) outText = w.ToLowerInvariant() + "_";
                else if (w is "DATEADD" or "DATEDIFF" or "DATEPART" or "DATENAME" && call && i + 2 < t.Count)
                {
                    sb.Append(' ').Append(w.ToLowerInvariant()).Append(" ( '").Append(t[i + 2].Text).Append('\'');
                    i += 2;
                    depth++;
                    continue;
                }
                else if (w == "CONVERT" && call)
                {
                    int close = Close(t, i + 1);
                    int comma = i + 2;
                    int d2 = 0;
                    for (; comma < close; comma++)
                    {
                        if (t[comma].IsOp("(")) d2++;
                        if (t[comma].IsOp(")")) d2--;
                        if (d2 == 0 && t[comma].IsOp(",")) break;
                    }
                    string type = string.Concat(t.Skip(i + 2).Take(comma - i - 2).Select(x => x.Text)).ToLowerInvariant();
                    sb.Append(" tsql_convert ( '").Append(type).Append("'");
                    i = comma - 1;
                    depth++;
                    continue;
                }
                else if (w == "CAST" && call)
                {
                    int close = Close(t, i + 1);
                    int asAt = t.FindLastIndex(close, close - i, x => x.Is("AS"));
                    string type = string.Concat(t.Skip(asAt + 1).Take(close - asAt - 1).Select(x => x.Text)).ToLowerInvariant();
                    // CAST(x AS type) → tsql_cast(x, 'type'), in place so that later positions stay
                    t[asAt] = new Tok(TokKind.Op, ",");
                    t[asAt + 1] = new Tok(TokKind.Str, type);
                    for (int j = asAt + 2; j < close; j++) t[j] = new Tok(TokKind.Op, "");
                    outText = "tsql_cast";
                }
                else if (w == "NOLOCK" && prev != null && prev.IsOp("(") && next != null && next.IsOp(")"))
                {
                    // ( NOLOCK ) or WITH ( NOLOCK )
                    int cut = sb.ToString().LastIndexOf('(');
                    sb.Length = cut;
                    string before = sb.ToString().TrimEnd();
                    if (before.EndsWith(" WITH", StringComparison.OrdinalIgnoreCase)) sb.Length = before.Length - 4;
                    depth--;
                    i++;
                    continue;
                }
                else if (w == "TRUNCATE" && next != null && next.Is("TABLE")) { outText = "DELETE FROM"; i++; }
            }
            else if (k.IsOp("+"))
            {
                // text + text joins: a string, a string parameter, or a CASE ... END whose THEN or ELSE gives one
                bool IsText(int j)
                {
                    if (j < 0 || j >= t.Count) return false;
                    Tok x = t[j];
                    if (x.Kind == TokKind.Str || (x.Kind == TokKind.Word && x.Text.StartsWith("@") && ps.TryGetValue(x.Text, out object v) && v is string)) return true;
                    if (!x.Is("CASE") && !x.Is("END")) return false;
                    int step = x.Is("CASE") ? 1 : -1, level = 0;
                    for (int m = j; m >= 0 && m < t.Count; m += step)
                    {
                        if (t[m].Is(x.Text)) level++;
                        else if ((t[m].Is("CASE") || t[m].Is("END")) && --level == 0) break;
                        else if (level == 1 && (t[m].Is("THEN") || t[m].Is("ELSE")) && IsText(m + 1)) return true;
                    }
                    return false;
                }
                // + becomes || only when one side is seen to be text: a literal, a string
                // parameter, or a CASE yielding one. Two text columns stay joined by +, which
                // SQLite evaluates as numeric addition, whereas SQL Server concatenates them.
                if (IsText(i - 1) || IsText(i + 1)) outText = "||";
            }
            if (outText.Length > 0) sb.Append(' ').Append(outText);
        }
        while (tops.Count > 0) sb.Append(" LIMIT ").Append(tops.Pop().limit);
        return sb.ToString();
    }
}
