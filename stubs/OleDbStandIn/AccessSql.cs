// Stand-in for the MS Access (Jet) OLE DB provider: turns the Access SQL that the program sends
// into SQLite SQL (TOP n, #date# literals, @name placeholders, Access column types, ADD/DROP
// CONSTRAINT), and maps declared column types to the .NET types Jet hands back.
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
    internal static class AccessSql
    {
        // Access column types in CREATE/ALTER TABLE, and the SQLite declared types that stand for them.
        static readonly Dictionary<string, string> ColumnTypes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "COUNTER", "INTEGER" }, { "AUTOINCREMENT", "INTEGER" }, { "LONG", "INTEGER" }, { "INT", "INTEGER" },
            { "SHORT", "SMALLINT" }, { "BYTE", "TINYINT" }, { "SINGLE", "REAL" }, { "NUMBER", "DOUBLE" },
            { "YESNO", "BIT" }, { "LOGICAL", "BIT" }, { "BOOLEAN", "BIT" }, { "DATE", "DATETIME" }, { "TIME", "DATETIME" },
            { "MONEY", "CURRENCY" }, { "MEMO", "TEXT" }, { "LONGTEXT", "TEXT" }, { "LONGCHAR", "TEXT" }, { "NOTE", "TEXT" },
            { "OLEOBJECT", "BLOB" }, { "LONGBINARY", "BLOB" }, { "GENERAL", "BLOB" },
        };

        // Declared SQLite types (as the ODBC driver names them) and the .NET types Jet gives for them.
        static readonly Dictionary<string, Type> JetTypes = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase)
        {
            { "INTEGER", typeof(int) }, { "SMALLINT", typeof(short) }, { "TINYINT", typeof(byte) },
            { "REAL", typeof(float) }, { "DOUBLE", typeof(double) }, { "FLOAT", typeof(double) },
            { "CURRENCY", typeof(decimal) }, { "DECIMAL", typeof(decimal) }, { "NUMERIC", typeof(decimal) },
            { "DATETIME", typeof(DateTime) }, { "TIMESTAMP", typeof(DateTime) }, { "BIT", typeof(bool) },
            { "BLOB", typeof(byte[]) }, { "TEXT", typeof(string) }, { "CHAR", typeof(string) }, { "VARCHAR", typeof(string) },
        };

        // Dates are written as text whose order is the dates' order: the plain "yyyy-MM-dd HH:mm:ss"
        // form, the fraction of a second only when there is one (for DateTime parameters the driver
        // would always write ".000", which a plain literal or stored date of the same time sorts before).
        internal const string DateForm = "yyyy-MM-dd HH:mm:ss.FFF";

        static readonly string[] DateFormats =
        {
            "M/d/yyyy", "M/d/yyyy H:mm:ss", "M/d/yyyy h:mm:ss tt", "M/d/yyyy H:mm", "M/d/yyyy h:mm tt",
            "yyyy-M-d", "yyyy-M-d H:mm:ss", "yyyy-M-d H:mm:ss.FFF",
        };

        const string Name = @"(\[[^\]]+\]|""[^""]+""|[^\s(),]+)";
        static readonly Regex AlterConstraint = new Regex(@"^\s*ALTER\s+TABLE\s+" + Name + @"\s+(?<op>ADD|DROP)\s+CONSTRAINT\s+" + Name + @"(?<def>.*)$",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);
        internal static readonly Regex ForeignKeyClause = new Regex(@"^\s*CONSTRAINT\s+" + Name + @"\s+FOREIGN\s+KEY\s*\((?<cols>[^)]*)\)\s*REFERENCES\s+" + Name,
            RegexOptions.IgnoreCase | RegexOptions.Singleline);
        internal static readonly Regex PrimaryKeyClause = new Regex(@"^\s*CONSTRAINT\s+" + Name + @"\s+PRIMARY\s+KEY",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        /// <summary>Jet's .NET type for a declared type such as "VARCHAR" or "DECIMAL(20,0)"; null when unknown.</summary>
        internal static Type JetType(string declaredType)
        {
            if (string.IsNullOrEmpty(declaredType))
                return null;
            int paren = declaredType.IndexOf('(');
            Type type;
            return JetTypes.TryGetValue((paren < 0 ? declaredType : declaredType.Substring(0, paren)).Trim(), out type) ? type : null;
        }

        /// <summary>A parameter value as the SQLite ODBC driver binds it.</summary>
        internal static object ToOdbcValue(object value)
        {
            if (value == null)
                return DBNull.Value;
            if (value is decimal)
                return ((decimal)value).ToString(CultureInfo.InvariantCulture);
            if (value is DateTime)
                return ((DateTime)value).ToString(DateForm, CultureInfo.InvariantCulture);
            if (value is Enum)
                return Convert.ToInt64(value);
            if (value is char || value is Guid)
                return value.ToString();
            if (value is uint || value is ulong || value is ushort || value is sbyte)
                return Convert.ToInt64(value);
            return value;
        }

        internal static string Unquote(string name)
        {
            return name.Length > 1 && (name[0] == '[' || name[0] == '"') ? name.Substring(1, name.Length - 2) : name;
        }

        /// <summary>The SQLite form of one Access statement.</summary>
        internal static string ToSQLite(string sql)
        {
            List<string> tokens = Tokenize(sql);
            List<int> words = new List<int>();
            for (int i = 0; i < tokens.Count; i++)
                if (IsWord(tokens[i]))
                    words.Add(i);
            string limit = null;
            if (words.Count > 2 && Is(tokens, words[0], "SELECT"))
            {
                // SELECT [DISTINCT] TOP n ... becomes SELECT [DISTINCT] ... LIMIT n.
                int w = Is(tokens, words[1], "DISTINCT") ? 2 : 1;
                if (words.Count > w + 1 && Is(tokens, words[w], "TOP") && char.IsDigit(tokens[words[w + 1]][0]))
                {
                    limit = tokens[words[w + 1]];
                    tokens[words[w]] = tokens[words[w + 1]] = string.Empty;
                }
            }
            if (words.Count > 2 && (Is(tokens, words[0], "CREATE") || Is(tokens, words[0], "ALTER")) && Is(tokens, words[1], "TABLE"))
                MapColumnTypes(tokens, Is(tokens, words[0], "CREATE"));

            StringBuilder result = new StringBuilder(sql.Length + 16);
            foreach (string token in tokens)
            {
                if (token.Length > 1 && token[0] == '#')
                    result.Append(DateLiteral(token.Substring(1, token.Length - 2)));
                else if (token.Length > 1 && token[0] == '@' && token[1] != '@')
                    result.Append('?');
                else
                    result.Append(token);
            }
            if (limit != null)
            {
                string text = result.ToString().TrimEnd();
                return (text.EndsWith(";") ? text.Substring(0, text.Length - 1) : text) + " LIMIT " + limit;
            }
            return result.ToString();
        }

        /// <summary>
        /// In CREATE TABLE the word after each column name, in ALTER TABLE ... ADD [COLUMN] the word
        /// after the column name, is an Access type that gets its SQLite name.
        /// </summary>
        static void MapColumnTypes(List<string> tokens, bool create)
        {
            int depth = 0;
            bool expectName = false, expectType = false, add = false;
            for (int i = 0; i < tokens.Count; i++)
            {
                string token = tokens[i];
                if (token.Trim().Length == 0)
                    continue;
                if (token == "(")
                {
                    depth++;
                    if (create && depth == 1)
                        expectName = true;
                    continue;
                }
                if (token == ")")
                {
                    depth--;
                    continue;
                }
                if (token == "," && create && depth == 1)
                {
                    expectName = true;
                    continue;
                }
                if (!create && depth == 0 && !add && IsWord(token) && string.Compare(token, "ADD", true) == 0)
                {
                    add = expectName = true;
                    continue;
                }
                if (expectName)
                {
                    expectName = false;
                    if (string.Compare(token, "COLUMN", true) == 0)
                        expectName = true;
                    else if (string.Compare(token, "CONSTRAINT", true) != 0 && string.Compare(token, "PRIMARY", true) != 0
                        && string.Compare(token, "FOREIGN", true) != 0 && string.Compare(token, "UNIQUE", true) != 0)
                        expectType = true;
                    continue;
                }
                if (expectType)
                {
                    expectType = false;
                    string sqliteType;
                    if (IsWord(token) && ColumnTypes.TryGetValue(token, out sqliteType))
                        tokens[i] = sqliteType;
                }
            }
        }

        static string DateLiteral(string text)
        {
            DateTime date;
            const DateTimeStyles styles = DateTimeStyles.AllowWhiteSpaces | DateTimeStyles.NoCurrentDateDefault;
            if (!DateTime.TryParseExact(text.Trim(), DateFormats, CultureInfo.InvariantCulture, styles, out date))
                date = DateTime.Parse(text, CultureInfo.CurrentCulture, styles);
            // A time alone is a time of Jet's day 0, 30 December 1899.
            if (date.Year == 1)
                date = new DateTime(1899, 12, 30) + date.TimeOfDay;
            return "'" + date.ToString(DateForm, CultureInfo.InvariantCulture) + "'";
        }

        static bool IsWord(string token)
        {
            return token.Length > 0 && (char.IsLetterOrDigit(token[0]) || token[0] == '_');
        }

        static bool Is(List<string> tokens, int index, string word)
        {
            return string.Compare(tokens[index], word, StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// Words, quoted strings and names ('...', "...", [...]), #...# literals, @names, runs of
        /// white space, and single other characters; joined again they give the statement back.
        /// </summary>
        static List<string> Tokenize(string sql)
        {
            List<string> tokens = new List<string>();
            int i = 0;
            while (i < sql.Length)
            {
                char c = sql[i];
                int end = i + 1;
                if (c == '\'' || c == '"' || c == '[' || c == '#')
                {
                    char close = c == '[' ? ']' : c;
                    while (end < sql.Length && (sql[end] != close || (close != ']' && close != '#' && end + 1 < sql.Length && sql[end + 1] == close && ++end > 0)))
                        end++;
                    end = Math.Min(end + 1, sql.Length);
                }
                else if (char.IsLetterOrDigit(c) || c == '_' || c == '@')
                {
                    while (end < sql.Length && (char.IsLetterOrDigit(sql[end]) || sql[end] == '_' || sql[end] == '@' || sql[end] == '.' && char.IsDigit(c)))
                        end++;
                }
                else if (char.IsWhiteSpace(c))
                {
                    while (end < sql.Length && char.IsWhiteSpace(sql[end]))
                        end++;
                }
                tokens.Add(sql.Substring(i, end - i));
                i = end;
            }
            return tokens;
        }

        /// <summary>
        /// Runs ALTER TABLE t ADD CONSTRAINT n FOREIGN KEY ... and ALTER TABLE t DROP CONSTRAINT n,
        /// which SQLite's ALTER TABLE lacks: a foreign key is added to or taken from the table's
        /// definition in the schema, an index is dropped. False when the statement is neither.
        /// </summary>
        internal static bool TryAlterConstraint(OleDbConnection connection, string sql)
        {
            Match match = AlterConstraint.Match(sql);
            if (!match.Success)
                return false;
            string tableName = Unquote(match.Groups[1].Value);
            string constraintName = Unquote(match.Groups[2].Value);
            bool add = string.Compare(match.Groups["op"].Value, "ADD", true) == 0;

            if (!add && connection.ReadRows("SELECT name FROM sqlite_master WHERE type = 'index' AND name = ? COLLATE NOCASE", constraintName).Count > 0)
            {
                connection.Execute("DROP INDEX [" + constraintName + "]");
                return true;
            }
            List<object[]> tables = connection.ReadRows("SELECT name, sql FROM sqlite_master WHERE type = 'table' AND name = ? COLLATE NOCASE", tableName);
            if (tables.Count == 0)
                throw new OleDbException(string.Format("Cannot find table '{0}'.", tableName), -1);
            string prefix, suffix;
            List<string> parts = SplitDefinitions((string)tables[0][1], out prefix, out suffix);
            if (add)
            {
                if (!Regex.IsMatch(match.Groups["def"].Value, @"^\s*FOREIGN\s+KEY", RegexOptions.IgnoreCase))
                    throw new OleDbException("The MS Access stand-in adds only FOREIGN KEY constraints with ALTER TABLE.", -1);
                parts.Add(" CONSTRAINT [" + constraintName + "] " + ToSQLite(match.Groups["def"].Value).Trim());
            }
            else
            {
                int index = parts.FindIndex(p => ForeignKeyClause.IsMatch(p)
                    && string.Compare(Unquote(ForeignKeyClause.Match(p).Groups[1].Value), constraintName, true) == 0);
                if (index < 0)
                    throw new OleDbException(string.Format("Cannot find the relationship or index '{0}' on table '{1}'.", constraintName, tableName), -1);
                parts.RemoveAt(index);
            }
            // Only the stored definition changes; SQLite's data pages are the same with or without a
            // foreign key clause.
            int schemaVersion = Convert.ToInt32(connection.ReadRows("PRAGMA schema_version")[0][0]);
            connection.Execute("PRAGMA writable_schema = ON");
            connection.Execute("UPDATE sqlite_master SET sql = ? WHERE type = 'table' AND name = ?",
                prefix + string.Join(",", parts.ToArray()) + suffix, tables[0][0]);
            connection.Execute("PRAGMA schema_version = " + (schemaVersion + 1).ToString(CultureInfo.InvariantCulture));
            connection.Execute("PRAGMA writable_schema = OFF");
            return true;
        }

        /// <summary>The comma-separated column and constraint definitions of a CREATE TABLE statement.</summary>
        internal static List<string> SplitDefinitions(string createTable, out string prefix, out string suffix)
        {
            List<string> parts = new List<string>();
            int depth = 0, start = createTable.IndexOf('(') + 1, i = start;
            prefix = createTable.Substring(0, start);
            foreach (string token in Tokenize(createTable.Substring(start)))
            {
                if (token == "(")
                    depth++;
                else if (token == ")" && depth-- == 0)
                    break;
                else if (token == "," && depth == 0)
                {
                    parts.Add(createTable.Substring(start, i - start));
                    start = i + 1;
                }
                i += token.Length;
            }
            parts.Add(createTable.Substring(start, i - start));
            suffix = createTable.Substring(i);
            return parts;
        }
    }
}
