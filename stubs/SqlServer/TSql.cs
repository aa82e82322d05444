// Stand-in for SQL Server's T-SQL dialect: rewrites the T-SQL forms that the program's SQL uses and
// MariaDB (sql_mode MSSQL) lacks into MariaDB's own; everything else passes through as written:
//   TOP n / TOP (n)                  -> LIMIT n at the end of that SELECT (inside IN (...): a derived table)
//   ISNULL(a, b)                     -> IFNULL(a, b)
//   a + 'text' (+ between strings)   -> a || 'text'
//   CONVERT(type, x[, style])        -> CAST(x AS type), DATE_FORMAT / STR_TO_DATE for a date style
//   CAST(x AS varchar|int|...)       -> CAST(x AS CHAR(n)|SIGNED|...)
//   GETDATE() [+|- n]                -> NOW() [+|- INTERVAL n DAY]
//   LEN(x)                           -> CHAR_LENGTH(RTRIM(x))
//   DATEADD(part, n, d)              -> TIMESTAMPADD(part, n, d)
//   DATEDIFF(part, a, b)             -> the count of part boundaries from a to b
//   DATEPART(part, x)                -> EXTRACT(part FROM x)
//   NEWID()                          -> UUID()
//   dbo.T / [dbo].T                  -> T
//   'a\b' (backslash in a literal)    -> 'a\\b' 
//   'dd/Mon/yyyy[ hh:mm:ss AM]' (a date literal) -> 'yyyy-mm-dd[ HH:mm:ss]'
//   column = '12/13/2026', column BETWEEN CONVERT(VARCHAR(10), '12/1/2026 ...', 101) AND ... -> 'yyyy-mm-dd'
//   VALUES (..., CONVERT(VARCHAR(10), '12/13/2026', 101), ...) -> 'yyyy-mm-dd'
//   INSERT ... VALUES (..., '05/20/2027 00:00:00.000', ...), UPDATE ... SET c = '...' (a date column) -> 'yyyy-mm-dd HH:mm:ss.fff'
//   JOIN t INT ON ... INT.c (a table alias MariaDB reserves) -> "INT"
//   = 12ORDER BY (a number running into a keyword) -> = 12 ORDER BY
//   DELETE t WHERE ... (no FROM)     -> DELETE FROM t WHERE ...
//   --text (a comment with no space)  -> -- text
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace SqlServer
{
    public static class TSql
    {
        enum Kind { Space, Text, Word, Number, Group, Call, Op }

        class Piece
        {
            public Kind Kind;
            public string Text;
            public bool Stringy;     // a string value: T-SQL's + joins it as text
            public string Name;      // the function's name, for a Call
            public Piece(Kind kind, string text, bool stringy = false) { Kind = kind; Text = text; Stringy = stringy; }
        }

        /// <summary>columns: a table's columns and their types, in order, as the database has them.</summary>
        public static string Rewrite(string sql, Func<string, List<KeyValuePair<string, string>>> columns = null)
        {
            bool stringy, top;
            return sql == null ? null : Level(sql, out stringy, out top, columns);
        }

        /// <summary>Rewrites one parenthesis level; inner groups and function arguments recurse.</summary>
        static string Level(string s, out bool stringy, out bool hadTop, Func<string, List<KeyValuePair<string, string>>> columns = null)
        {
            List<Piece> pieces = Scan(s);
            hadTop = Top(pieces);
            DateArithmetic(pieces);
            TextDates(pieces);
            if (columns != null) StoredDates(pieces, columns);
            ReservedAliases(pieces);
            DeleteFrom(pieces);
            stringy = Concatenation(pieces);
            var significant = pieces.Where(p => p.Kind != Kind.Space).ToList();
            stringy |= significant.Count == 1 && significant[0].Stringy;
            return string.Concat(pieces.Select(p => p.Text));
        }

        static readonly HashSet<string> Delimiters = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            ",", ";", "=", "<", ">", "<=", ">=", "<>", "!=", "SELECT", "FROM", "WHERE", "AND", "OR", "NOT", "AS", "ON",
            "THEN", "ELSE", "WHEN", "CASE", "END", "LIKE", "IN", "IS", "BETWEEN", "ORDER", "GROUP", "BY", "HAVING",
            "SET", "VALUES", "JOIN", "UNION", "DISTINCT", "INTO", "ASC", "DESC"
        };

        static List<Piece> Scan(string s)
        {
            var pieces = new List<Piece>();
            int i = 0;
            while (i < s.Length)
            {
                char c = s[i];
                int j;
                if (char.IsWhiteSpace(c))
                {
                    for (j = i; j < s.Length && char.IsWhiteSpace(s[j]); j++) { }
                    pieces.Add(new Piece(Kind.Space, s.Substring(i, j - i)));
                }
                else if (c == '-' && At(s, i + 1) == '-' || c == '/' && At(s, i + 1) == '*')
                {
                    j = Skip(s, i);
                    // MariaDB takes -- as a comment only before a space; T-SQL also takes --text.
                    string comment = s.Substring(i, j - i);
                    if (c == '-' && comment.Length > 2 && !char.IsWhiteSpace(comment[2])) comment = "-- " + comment.Substring(2);
                    pieces.Add(new Piece(Kind.Space, comment));
                }
                else if (c == '\'' || (c == 'N' || c == 'n') && At(s, i + 1) == '\'' && !IsWordChar(At(s, i - 1)))
                {
                    j = Skip(s, c == '\'' ? i : i + 1);
                    // SQL Server takes a backslash in a literal as itself; MariaDB as an escape.
                    pieces.Add(new Piece(Kind.Text, DayMonthYear(s.Substring(i, j - i).Replace("\\", "\\\\")), true));
                }
                else if (At(s, i + 3) == '.' && s.Substring(i, 3).Equals("dbo", StringComparison.OrdinalIgnoreCase) && !IsWordChar(At(s, i - 1))
                    || At(s, i + 5) == '.' && s.Substring(i, 5).Equals("[dbo]", StringComparison.OrdinalIgnoreCase))
                {
                    j = s.IndexOf('.', i) + 1; // the schema dbo: MariaDB would read it as a database
                }
                else if (c == '[' || c == '"')
                {
                    j = Skip(s, i);
                    pieces.Add(new Piece(Kind.Word, s.Substring(i, j - i)));
                }
                else if (char.IsDigit(c))
                {
                    for (j = i; j < s.Length && (char.IsDigit(s[j]) || s[j] == '.'); j++) { }
                    pieces.Add(new Piece(Kind.Number, s.Substring(i, j - i)));
                    // SQL Server ends a number at a letter (= 12ORDER BY); MariaDB would read 12ORDER as one name.
                    char n = At(s, j);
                    if (char.IsLetter(n) && !(n == 'x' || n == 'X') && !((n == 'e' || n == 'E') && (char.IsDigit(At(s, j + 1)) || At(s, j + 1) == '-' || At(s, j + 1) == '+')))
                        pieces.Add(new Piece(Kind.Space, " "));
                }
                else if (IsWordChar(c))
                {
                    for (j = i; j < s.Length && IsWordChar(s[j]); j++) { }
                    string word = s.Substring(i, j - i);
                    int k = j;
                    while (k < s.Length && char.IsWhiteSpace(s[k])) k++;
                    if (At(s, k) == '(' && Functions.ContainsKey(word.ToUpperInvariant()))
                    {
                        int close = Skip(s, k);
                        pieces.Add(Call(word.ToUpperInvariant(), s.Substring(i, close - i), SplitArguments(s.Substring(k + 1, close - k - 2))));
                        j = close;
                    }
                    else
                        pieces.Add(new Piece(Kind.Word, word));
                }
                else if (c == '(')
                {
                    j = Skip(s, i);
                    bool stringy, top;
                    string inner = Level(s.Substring(i + 1, j - i - 2), out stringy, out top);
                    Piece before = pieces.LastOrDefault(p => p.Kind != Kind.Space);
                    // MariaDB takes no LIMIT in an IN (...) subquery; it does in a derived table.
                    if (top && before != null && before.Text.Equals("IN", StringComparison.OrdinalIgnoreCase))
                        inner = "SELECT * FROM (" + inner + ") AS top_in";
                    pieces.Add(new Piece(Kind.Group, "(" + inner + ")", stringy));
                }
                else
                {
                    string two = i + 1 < s.Length ? s.Substring(i, 2) : "";
                    j = i + (two == "<=" || two == ">=" || two == "<>" || two == "!=" || two == "||" ? 2 : 1);
                    pieces.Add(new Piece(Kind.Op, s.Substring(i, j - i)));
                }
                i = j;
            }
            return pieces;
        }

        /// <summary>A date literal 'dd/Mon/yyyy[ hh:mm:ss AM]' (SQL Server reads it as a date) as 'yyyy-mm-dd[ HH:mm:ss]'.</summary>
        static string DayMonthYear(string literal)
        {
            Match m = Regex.Match(literal, @"^'(\d{1,2})/([A-Za-z]{3})/(\d{4})( \d{2}:\d{2}:\d{2} [AP]M)?'$");
            DateTime date;
            return m.Success && DateTime.TryParseExact(m.Groups[1].Value.PadLeft(2, '0') + " " + m.Groups[2].Value + " " + m.Groups[3].Value + m.Groups[4].Value,
                m.Groups[4].Success ? "dd MMM yyyy hh:mm:ss tt" : "dd MMM yyyy", System.Globalization.CultureInfo.InvariantCulture,
                System.Globalization.DateTimeStyles.None, out date) ? "'" + date.ToString(m.Groups[4].Success ? "yyyy-MM-dd HH:mm:ss" : "yyyy-MM-dd") + "'" : literal;
        }

        static char At(string s, int i) { return i >= 0 && i < s.Length ? s[i] : '\0'; }
        static bool IsWordChar(char c) { return char.IsLetterOrDigit(c) || c == '_' || c == '@' || c == '#' || c == '$'; }

        /// <summary>The index just past the literal, name, comment or parenthesis group that starts at i.</summary>
        static int Skip(string s, int i)
        {
            char c = s[i];
            if (c == '-') { int e = s.IndexOf('\n', i); return e < 0 ? s.Length : e; }
            if (c == '/') { int e = s.IndexOf("*/", i + 2, StringComparison.Ordinal); return e < 0 ? s.Length : e + 2; }
            if (c == '\'' || c == '"' || c == '[')
            {
                char end = c == '[' ? ']' : c;
                for (int j = i + 1; j < s.Length; j++)
                    if (s[j] == end)
                    {
                        if (At(s, j + 1) == end && c != '[') { j++; continue; }
                        return j + 1;
                    }
                return s.Length;
            }
            int depth = 0;
            for (int j = i; j < s.Length; j++)
            {
                char d = s[j];
                if (d == '\'' || d == '"' || d == '[' || d == '-' && At(s, j + 1) == '-' || d == '/' && At(s, j + 1) == '*') { j = Skip(s, j) - 1; continue; }
                if (d == '(') depth++;
                else if (d == ')' && --depth == 0) return j + 1;
            }
            return s.Length;
        }

        static List<string> SplitArguments(string s)
        {
            var arguments = new List<string>();
            int start = 0;
            for (int j = 0; j < s.Length; j++)
            {
                char d = s[j];
                if (d == '\'' || d == '"' || d == '[' || d == '(' || d == '-' && At(s, j + 1) == '-' || d == '/' && At(s, j + 1) == '*') { j = Skip(s, j) - 1; continue; }
                if (d == ',') { arguments.Add(s.Substring(start, j - start)); start = j + 1; }
            }
            arguments.Add(s.Substring(start));
            return arguments;
        }

        class Argument
        {
            public string Raw, Sql;
            public bool Stringy;
            public string Lower { get { return Raw.Trim().ToLowerInvariant(); } }
            public bool IsLiteral { get { string t = Raw.Trim(); return t.StartsWith("'") || t.StartsWith("N'") || t.StartsWith("n'"); } }
        }

        static readonly Dictionary<string, Func<List<Argument>, string>> Functions = new Dictionary<string, Func<List<Argument>, string>>
        {
            { "ISNULL", a => "IFNULL(" + Join(a) + ")" },
            { "IFNULL", a => "IFNULL(" + Join(a) + ")" },
            { "COALESCE", a => "COALESCE(" + Join(a) + ")" },
            { "GETDATE", a => "NOW()" },
            { "NEWID", a => "UUID()" },
            { "LEN", a => "CHAR_LENGTH(RTRIM(" + a[0].Sql + "))" },
            { "DATEADD", a => "TIMESTAMPADD(" + Part(a[0]) + "," + a[1].Sql + "," + a[2].Sql + ")" },
            { "DATEDIFF", DateDiff },
            { "DATEPART", a => Part(a[0]) == "WEEKDAY" ? "DAYOFWEEK(" + a[1].Sql + ")" : "EXTRACT(" + Part(a[0]) + " FROM " + a[1].Sql + ")" },
            { "CONVERT", Convert },
            { "CAST", Cast },
        };

        /// <summary>Functions MariaDB has too, giving a string: known so that + next to them joins text.</summary>
        static readonly string[] StringFunctions = { "LTRIM", "RTRIM", "UPPER", "LOWER", "SUBSTRING", "LEFT", "RIGHT", "REPLACE", "SPACE" };

        static TSql()
        {
            foreach (string name in StringFunctions) Functions[name] = a => name + "(" + Join(a) + ")";
        }

        static Piece Call(string name, string original, List<string> raw)
        {
            var arguments = raw.Select(r => { bool st, top; return new Argument { Raw = r, Sql = Level(r, out st, out top), Stringy = st }; }).ToList();
            string text = Functions[name](arguments);
            bool stringy = name == "ISNULL" || name == "IFNULL" || name == "COALESCE" ? arguments.Any(a => a.Stringy)
                : StringFunctions.Contains(name) || Regex.IsMatch(text, @"^CAST\(.* AS CHAR(\(\w+\))?\)$", RegexOptions.Singleline);
            return new Piece(Kind.Call, text ?? original, stringy) { Name = name };
        }

        static string Join(List<Argument> arguments) { return string.Join(",", arguments.Select(a => a.Sql)); }

        static string Part(Argument part)
        {
            switch (part.Lower)
            {
                case "year": case "yy": case "yyyy": return "YEAR";
                case "quarter": case "qq": case "q": return "QUARTER";
                case "month": case "mm": case "m": return "MONTH";
                case "week": case "wk": case "ww": return "WEEK";
                case "weekday": case "dw": return "WEEKDAY";
                case "hour": case "hh": return "HOUR";
                case "minute": case "mi": case "n": return "MINUTE";
                case "second": case "ss": case "s": return "SECOND";
                default: return "DAY";
            }
        }

        /// <summary>T-SQL counts the part boundaries crossed, not whole parts.</summary>
        static string DateDiff(List<Argument> a)
        {
            string from = a[1].Sql, to = a[2].Sql;
            switch (Part(a[0]))
            {
                case "DAY": return "DATEDIFF(" + to + "," + from + ")";
                case "MONTH": return "PERIOD_DIFF(DATE_FORMAT(" + to + ",'%Y%m'),DATE_FORMAT(" + from + ",'%Y%m'))";
                case "YEAR": return "(YEAR(" + to + ") - YEAR(" + from + "))";
                default: return "TIMESTAMPDIFF(" + Part(a[0]) + "," + from + "," + to + ")";
            }
        }

        /// <summary>DATE_FORMAT / STR_TO_DATE patterns of the CONVERT styles.</summary>
        static readonly Dictionary<string, string> Styles = new Dictionary<string, string>
        {
            { "101", "%m/%d/%Y" }, { "103", "%d/%m/%Y" }, { "105", "%d-%m-%Y" }, { "108", "%H:%i:%s" },
            { "110", "%m-%d-%Y" }, { "111", "%Y/%m/%d" }, { "112", "%Y%m%d" }, { "23", "%Y-%m-%d" },
            { "113", "%d %b %Y %H:%i:%s:%f" }, { "120", "%Y-%m-%d %H:%i:%s" }, { "121", "%Y-%m-%d %H:%i:%s.%f" },
        };

        static string Convert(List<Argument> a)
        {
            string type = MariaType(a[0].Raw), x = a[1].Sql, style = a.Count > 2 ? a[2].Lower : null, pattern;
            if (type.StartsWith("CHAR") && style != null && !a[1].IsLiteral)
            {
                if (style == "100" && Regex.IsMatch(a[1].Raw, @"\bAS\s+TIME\s*\)\s*$", RegexOptions.IgnoreCase)) // a time alone: h:miAM
                    x = "DATE_FORMAT(" + x + ",'%l:%i%p')";
                else if (style == "100") // mon dd yyyy hh:miAM, day and hour padded with spaces
                    x = "CONCAT(DATE_FORMAT(" + x + ",'%b '),LPAD(DAY(" + x + "),2,' '),DATE_FORMAT(" + x + ",' %Y '),LPAD(DATE_FORMAT(" + x + ",'%l:%i%p'),7,' '))";
                else if (Styles.TryGetValue(style, out pattern))
                    x = "DATE_FORMAT(" + x + ",'" + pattern + "')";
            }
            else if (type.StartsWith("DATE"))
            {
                // A date from text: in the style's order (mdy without one), else the text as MariaDB reads it.
                Styles.TryGetValue(style ?? "101", out pattern);
                if (pattern != null)
                    return "IFNULL(STR_TO_DATE(" + x + ",'" + pattern + (style == null ? " %H:%i:%s" : "") + "'),CAST(" + x + " AS " + type + "))";
            }
            return "CAST(" + x + " AS " + type + ")";
        }

        static string Cast(List<Argument> a)
        {
            string text = a[0].Raw;
            int at = -1;
            for (int j = 0; j < text.Length; j++)
            {
                char d = text[j];
                if (d == '\'' || d == '"' || d == '[' || d == '(') { j = Skip(text, j) - 1; continue; }
                if ((d == 'A' || d == 'a') && (j + 1 < text.Length && char.ToUpperInvariant(text[j + 1]) == 'S')
                    && char.IsWhiteSpace(At(text, j - 1)) && char.IsWhiteSpace(At(text, j + 2))) at = j;
            }
            if (at < 0) return "CAST(" + a[0].Sql + ")";
            bool st, top;
            return "CAST(" + Level(text.Substring(0, at), out st, out top) + "AS " + MariaType(text.Substring(at + 2)) + ")";
        }

        /// <summary>MariaDB's CAST type for a T-SQL type; text without a length is 30 long, as in T-SQL.</summary>
        static string MariaType(string tsql)
        {
            string t = tsql.Trim().ToLowerInvariant().Replace(" ", "");
            int open = t.IndexOf('(');
            string name = open < 0 ? t : t.Substring(0, open), size = open < 0 ? null : t.Substring(open + 1).TrimEnd(')');
            switch (name)
            {
                case "varchar": case "nvarchar": case "char": case "nchar":
                    return size == "max" ? "CHAR" : "CHAR(" + (size ?? "30") + ")";
                case "int": case "bigint": case "smallint": case "tinyint": case "bit": return "SIGNED";
                case "decimal": case "numeric": return "DECIMAL(" + (size ?? "18,0") + ")";
                case "money": return "DECIMAL(19,4)";
                case "float": case "real": return "DOUBLE";
                case "datetime": case "smalldatetime": case "datetime2": return "DATETIME";
                case "date": return "DATE";
                case "time": return "TIME";
                default: return tsql.Trim();
            }
        }

        static int Next(List<Piece> pieces, int i)
        {
            for (i++; i < pieces.Count && pieces[i].Kind == Kind.Space; i++) { }
            return i;
        }

        /// <summary>SELECT [DISTINCT] TOP n ... -> SELECT [DISTINCT] ... LIMIT n (at ';' or the level's end).</summary>
        static bool Top(List<Piece> pieces)
        {
            bool any = false;
            string limit = null;
            string previous = null;
            for (int i = 0; i <= pieces.Count; i++)
            {
                if (i == pieces.Count || pieces[i].Text == ";")
                {
                    if (limit != null)
                    {
                        int at = i;
                        while (at > 0 && pieces[at - 1].Kind == Kind.Space) at--;
                        pieces.Insert(at, new Piece(Kind.Space, " LIMIT " + limit));
                        limit = null;
                        i++;
                    }
                    continue;
                }
                if (pieces[i].Kind == Kind.Space) continue;
                if (pieces[i].Text.Equals("TOP", StringComparison.OrdinalIgnoreCase)
                    && (previous == "SELECT" || previous == "DISTINCT") && Next(pieces, i) < pieces.Count)
                {
                    int n = Next(pieces, i);
                    limit = pieces[n].Text.Trim('(', ')', ' ');
                    pieces.RemoveRange(i, n - i + 1);
                    any = true;
                    i--;
                    continue;
                }
                previous = pieces[i].Text.ToUpperInvariant();
            }
            return any;
        }

        /// <summary>GETDATE() - n: n days before now.</summary>
        static void DateArithmetic(List<Piece> pieces)
        {
            for (int i = 0; i < pieces.Count; i++)
            {
                if (pieces[i].Name != "GETDATE") continue;
                int op = Next(pieces, i), n = Next(pieces, op);
                if (n < pieces.Count && (pieces[op].Text == "+" || pieces[op].Text == "-") && pieces[n].Kind == Kind.Number)
                {
                    pieces[i].Text = "(NOW() " + pieces[op].Text + " INTERVAL " + pieces[n].Text + " DAY)";
                    pieces.RemoveRange(i + 1, n - i);
                }
            }
        }

        /// <summary>
        /// column = / &lt; / &gt; / BETWEEN '12/13/2026' [AND ...], the text also as CONVERT(VARCHAR(10), '...', 101):
        /// SQL Server reads the text as a date (month first) to compare it with the column; MariaDB reads 'yyyy-mm-dd'.
        /// </summary>
        static void TextDates(List<Piece> pieces)
        {
            List<int> sig = Enumerable.Range(0, pieces.Count).Where(i => pieces[i].Kind != Kind.Space).ToList();
            for (int s = 2; s < sig.Count; s++)
            {
                Piece p = pieces[sig[s]];
                Match m = Regex.Match(p.Text, @"^'(\d{1,2})/(\d{1,2})/(\d{4})'$|^CAST\(\s*'(\d{1,2})/(\d{1,2})/(\d{4})[^']*' AS CHAR\(10\)\)$");
                if (!m.Success || p.Kind == Kind.Call && p.Name != "CONVERT") continue;
                int op = s - 1;
                string before = pieces[sig[op]].Text.ToUpperInvariant();
                if (before == "AND" && s >= 4 && pieces[sig[s - 3]].Text.ToUpperInvariant() == "BETWEEN") { op = s - 3; before = "BETWEEN"; }
                // In a VALUES list, CONVERT(VARCHAR(10), 'm/d/yyyy', 101) is a date text for a date column.
                if (!(p.Kind == Kind.Call && before == ",") && (!new[] { "=", "<", ">", "<=", ">=", "<>", "!=", "BETWEEN" }.Contains(before)
                    || pieces[sig[op - 1]].Kind != Kind.Word || Delimiters.Contains(pieces[sig[op - 1]].Text))) continue;
                int g = m.Groups[1].Success ? 1 : 4, month = int.Parse(m.Groups[g].Value), day = int.Parse(m.Groups[g + 1].Value);
                if (month >= 1 && month <= 12 && day >= 1 && day <= DateTime.DaysInMonth(int.Parse(m.Groups[g + 2].Value), month))
                    p.Text = "'" + m.Groups[g + 2].Value + "-" + month.ToString("00") + "-" + day.ToString("00") + "'";
            }
        }

        /// <summary>
        /// INSERT INTO t [(c, ...)] VALUES (v, ...) and UPDATE t SET c = v, v a text '05/20/2027[ 00:00:00.000]' and c a date
        /// column: SQL Server stores the text read as a date (month first); MariaDB reads 'yyyy-mm-dd HH:mm:ss.fff'. A text
        /// column keeps its text; the table's columns are asked for only when such a text is there.
        /// </summary>
        static void StoredDates(List<Piece> pieces, Func<string, List<KeyValuePair<string, string>>> columnsOf)
        {
            List<int> sig = Enumerable.Range(0, pieces.Count).Where(i => pieces[i].Kind != Kind.Space).ToList();
            for (int s = 0; s + 3 < sig.Count; s++)
            {
                string word = pieces[sig[s]].Text.ToUpperInvariant();
                int t = s + 1 + (word == "INSERT" && pieces[sig[s + 1]].Text.Equals("INTO", StringComparison.OrdinalIgnoreCase) ? 1 : 0), v = t + 1;
                if (word != "INSERT" && word != "UPDATE" || pieces[sig[t]].Kind != Kind.Word) continue;
                string table = Name(pieces[sig[t]].Text);
                List<KeyValuePair<string, string>> columns = null;
                Func<string, bool> isDate = column =>
                {
                    columns = columns ?? columnsOf(table);
                    return columns.Any(c => c.Key.Equals(column, StringComparison.OrdinalIgnoreCase) && new[] { "date", "datetime", "timestamp" }.Contains(c.Value.ToLowerInvariant()));
                };
                if (word == "INSERT")
                {
                    List<string> named = null;
                    if (pieces[sig[v]].Kind == Kind.Group) { named = SplitArguments(Inner(pieces[sig[v]])).Select(Name).ToList(); v++; }
                    if (v >= sig.Count || !pieces[sig[v]].Text.Equals("VALUES", StringComparison.OrdinalIgnoreCase)) continue;
                    for (v++; v < sig.Count && pieces[sig[v]].Kind == Kind.Group; v += 2)
                    {
                        List<string> values = SplitArguments(Inner(pieces[sig[v]]));
                        for (int i = 0; i < values.Count; i++)
                        {
                            string date = MonthDayYear(values[i]);
                            if (date == null) continue;
                            string column = named != null ? (i < named.Count ? named[i] : null) : (columns = columns ?? columnsOf(table)).Count > i ? columns[i].Key : null;
                            if (column != null && isDate(column)) values[i] = values[i].Replace(values[i].Trim(), date);
                        }
                        pieces[sig[v]].Text = "(" + string.Join(",", values) + ")";
                        if (v + 1 >= sig.Count || pieces[sig[v + 1]].Text != ",") break;
                    }
                }
                else if (pieces[sig[v]].Text.Equals("SET", StringComparison.OrdinalIgnoreCase))
                {
                    // Each c = v up to the next comma; a value alone (a literal before a comma, a word or the end) is the one stored.
                    for (int c = v + 1; c + 2 < sig.Count && pieces[sig[c + 1]].Text == "="; c++)
                    {
                        Piece value = pieces[sig[c + 2]];
                        string date = MonthDayYear(value.Text);
                        if (date != null && (c + 3 == sig.Count || pieces[sig[c + 3]].Text == "," || pieces[sig[c + 3]].Kind == Kind.Word) && isDate(Name(pieces[sig[c]].Text)))
                            value.Text = date;
                        for (c += 2; c < sig.Count && pieces[sig[c]].Text != ","; c++)
                            if (pieces[sig[c]].Text == ";" || pieces[sig[c]].Text.Equals("WHERE", StringComparison.OrdinalIgnoreCase)
                                || pieces[sig[c]].Text.Equals("FROM", StringComparison.OrdinalIgnoreCase)) c = sig.Count;
                    }
                }
            }
        }

        static string Name(string name) { return name.Trim().Trim('[', ']', '"'); }
        static string Inner(Piece group) { return group.Text.Substring(1, group.Text.Length - 2); }

        /// <summary>'5/20/2027[ 00:00:00.000]' read as SQL Server reads it (month first) in MariaDB's form, else null.</summary>
        static string MonthDayYear(string literal)
        {
            Match m = Regex.Match(literal.Trim(), @"^N?'(\d{1,2}/\d{1,2}/\d{4})( [^']*)?'$", RegexOptions.IgnoreCase);
            DateTime date;
            return m.Success && DateTime.TryParse(m.Groups[1].Value + m.Groups[2].Value, System.Globalization.CultureInfo.InvariantCulture,
                System.Globalization.DateTimeStyles.None, out date) ? "'" + date.ToString(m.Groups[2].Success ? "yyyy-MM-dd HH:mm:ss.fff" : "yyyy-MM-dd") + "'" : null;
        }

        /// <summary>A table alias that T-SQL allows and MariaDB reserves (t INT ON ..., INT.c) as a quoted name.</summary>
        static void ReservedAliases(List<Piece> pieces)
        {
            List<int> sig = Enumerable.Range(0, pieces.Count).Where(i => pieces[i].Kind != Kind.Space).ToList();
            for (int s = 1; s < sig.Count; s++)
            {
                Piece p = pieces[sig[s]], before = pieces[sig[s - 1]], after = s + 1 < sig.Count ? pieces[sig[s + 1]] : null;
                if (p.Kind != Kind.Word || !p.Text.Equals("INT", StringComparison.OrdinalIgnoreCase) || after == null) continue;
                if (after.Text == "." || after.Text.Equals("ON", StringComparison.OrdinalIgnoreCase) && before.Kind == Kind.Word && !Delimiters.Contains(before.Text))
                    p.Text = "\"" + p.Text + "\"";
            }
        }

        /// <summary>T-SQL's DELETE t WHERE ... names no FROM; MariaDB's DELETE needs it.</summary>
        static void DeleteFrom(List<Piece> pieces)
        {
            List<Piece> sig = pieces.Where(p => p.Kind != Kind.Space).ToList();
            if (sig.Count > 1 && sig[0].Kind == Kind.Word && sig[0].Text.Equals("DELETE", StringComparison.OrdinalIgnoreCase)
                && sig[1].Kind == Kind.Word && !sig[1].Text.Equals("FROM", StringComparison.OrdinalIgnoreCase))
                sig[1].Text = "FROM " + sig[1].Text;
        }

        /// <summary>A chain a + b + c holding a string value joins as text (||). Says whether any did.</summary>
        static bool Concatenation(List<Piece> pieces)
        {
            List<int> significant = Enumerable.Range(0, pieces.Count).Where(i => pieces[i].Kind != Kind.Space).ToList();
            bool any = false;
            for (int s = 0; s < significant.Count; s++)
            {
                // A + right after SELECT, a comma, = ... is T-SQL's unary plus: it stays as written.
                if (pieces[significant[s]].Text != "+" || s == 0 || Delimiters.Contains(pieces[significant[s - 1]].Text)) continue;
                // The chain: from the operand before this + over every + reached without a delimiter.
                int first = s - 1, last = s + 1;
                for (int t = s + 1; t < significant.Count && !Delimiters.Contains(pieces[significant[t]].Text); t++)
                    if (pieces[significant[t]].Text == "+") last = t + 1;
                last = Math.Min(last, significant.Count - 1);
                bool stringy = false;
                for (int t = first; t <= last; t++) stringy |= pieces[significant[t]].Stringy;
                for (int t = s; t <= last; t++)
                    if (pieces[significant[t]].Text == "+" && stringy) pieces[significant[t]].Text = "||";
                any |= stringy;
                s = last;
            }
            return any;
        }
    }
}
