// Stands in for SQL Server's engine: takes the T-SQL that the program and its Scripts send,
// turns it into SQLite's dialect, runs it on an SQLite file through Mono.Data.Sqlite, keeps
// stored procedures and runs them with their parameters bound.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServer
{
    class SqlError : Exception
    {
        public SqlError(int number, string message) : base(message) { Number = number; }
        public int Number { get; }
    }

    /// <summary>What one statement gave: rows where it selects, else the rows it changed.</summary>
    class StatementResult
    {
        public ResultSet Rows;
        public long Changed;
        public ushort Command;
    }

    class Database
    {
        const RegexOptions Options = RegexOptions.IgnoreCase | RegexOptions.Singleline;
        readonly SqliteConnection _db;

        public Database(string file, string accountingScript)
        {
            bool isNew = !System.IO.File.Exists(file);
            _db = new SqliteConnection("Data Source=" + file);
            _db.Open();
            Run("CREATE TABLE IF NOT EXISTS __procedures (name TEXT PRIMARY KEY, parameters TEXT, body TEXT)", null);
            if (isNew)
                foreach (var statement in Split(System.IO.File.ReadAllText(accountingScript)))
                    Execute(statement, null);
        }

        public void Begin() => Run("BEGIN", null);
        public void Commit() => Run("COMMIT", null);
        public void Rollback() => Run("ROLLBACK", null);

        /// <summary>Splits at semicolons outside string literals, dropping empty statements.</summary>
        static List<string> Split(string sql)
        {
            sql = Regex.Replace(sql, @"^\s*--.*$", "", RegexOptions.Multiline);
            var parts = new List<string>();
            var current = new StringBuilder();
            bool quoted = false;
            foreach (var c in sql)
            {
                if (c == '\'') quoted = !quoted;
                if (c == ';' && !quoted) { parts.Add(current.ToString()); current.Clear(); }
                else current.Append(c);
            }
            parts.Add(current.ToString());
            // Statements must be separated by semicolons. Two statements with none between them
            // reach SQLite as one, while SQL Server parses them apart.
            return parts.Where(p => p.Trim().Length > 0 && !Regex.IsMatch(p, @"^\s*SET\s+NOCOUNT", Options)).ToList();
        }

        /// <summary>Runs a SQL batch: a procedure definition, or statements one after another.</summary>
        public List<StatementResult> Batch(string sql, Dictionary<string, object> parameters)
        {
            var guard = Regex.Match(sql, @"^\s*IF\s+OBJECT_ID\s*\(\s*N?'(dbo\.)?(\w+)'[^)]*\)\s+IS\s+NULL\s+(.*)$", Options);
            if (guard.Success)
            {
                // This looks only in sqlite_master, which holds tables, views, indexes and
                // triggers, not the procedures kept in __procedures. SQL Server's OBJECT_ID also
                // finds procedures.
                if (Query("SELECT name FROM sqlite_master WHERE name = @name", new Dictionary<string, object> { ["name"] = guard.Groups[2].Value }).Rows.Any())
                    return new List<StatementResult>();
                sql = guard.Groups[3].Value;
            }
            var procedure = Regex.Match(sql, @"^\s*CREATE\s+(OR\s+ALTER\s+)?PROC(EDURE)?\s+(\[?dbo\]?\.)?\[?(\w+)\]?(.*?)\bAS\b(.*)$", Options);
            if (procedure.Success)
            {
                if (!procedure.Groups[1].Success && Query("SELECT name FROM __procedures WHERE name = @name", new Dictionary<string, object> { ["name"] = procedure.Groups[4].Value }).Rows.Any())
                    throw new SqlError(2714, "There is already an object named '" + procedure.Groups[4].Value + "' in the database.");
                // The body is stored as text and not parsed until Call runs it, while SQL Server
                // checks its syntax at CREATE.
                Run("INSERT OR REPLACE INTO __procedures (name, parameters, body) VALUES (@name, @parameters, @body)", new Dictionary<string, object>
                {
                    ["name"] = procedure.Groups[4].Value,
                    ["parameters"] = procedure.Groups[5].Value,
                    ["body"] = procedure.Groups[6].Value
                });
                return new List<StatementResult>();
            }
            return Split(sql).Select(s => Execute(s, parameters)).ToList();
        }

        /// <summary>Runs a stored procedure with named parameters; those not given are NULL.</summary>
        public List<StatementResult> Call(string name, Dictionary<string, object> arguments)
        {
            name = Regex.Replace(name, @"^(\[?dbo\]?\.)", "", Options).Trim('[', ']');
            var found = Query("SELECT parameters, body FROM __procedures WHERE name = @name", new Dictionary<string, object> { ["name"] = name });
            if (!found.Rows.Any()) throw new SqlError(2812, "Could not find stored procedure '" + name + "'.");
            var parameters = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            foreach (Match declared in Regex.Matches((string)found.Rows[0][0], @"@(\w+)"))
                parameters[declared.Groups[1].Value] = null;
            foreach (var argument in arguments)
                parameters[argument.Key] = argument.Value;
            var body = Regex.Replace((string)found.Rows[0][1], @"^\s*BEGIN\b(.*)\bEND\s*;?\s*$", "$1", Options);
            return Split(body).Select(s => Execute(s, parameters)).ToList();
        }

        /// <summary>Turns one T-SQL statement into SQLite's dialect.</summary>
        static string Translate(string sql)
        {
            sql = Regex.Replace(sql, @"\[?dbo\]?\.", "", Options);
            sql = Regex.Replace(sql, @"\[(\w+)\]", "$1");
            sql = Regex.Replace(sql, @"\bN'", "'");
            sql = Regex.Replace(sql, @"\(\s*max\s*\)", "", Options);
            sql = Regex.Replace(sql, @"\bISNULL\s*\(", "IFNULL(", Options);
            sql = Regex.Replace(sql, @"information_schema\.tables", "(SELECT name AS table_name FROM sqlite_master WHERE type = 'table')", Options);
            sql = Regex.Replace(sql, @"exists\s*\(\s*\((.*)\)\s*\)", "exists($1)", Options);
            if (Regex.IsMatch(sql, @"^\s*CREATE\s+TABLE", Options))
            {
                sql = Regex.Replace(sql, @"\)\s*WITH\s*\([^)]*\)", ")", Options);
                sql = Regex.Replace(sql, @"\b(TEXTIMAGE_)?ON\s+PRIMARY\b", "", Options);
                sql = Regex.Replace(sql, @"\b(NON)?CLUSTERED\b", "", Options);
                if (Regex.IsMatch(sql, @"IDENTITY\s*\(", Options))
                {
                    sql = Regex.Replace(sql, @"\bint\s+IDENTITY\s*\([^)]*\)", "INTEGER PRIMARY KEY AUTOINCREMENT", Options);
                    sql = Regex.Replace(sql, @",\s*CONSTRAINT\s+\w+\s+PRIMARY\s+KEY\s*\([^)]*\)", "", Options);
                }
            }
            var top = Regex.Match(sql, @"^\s*SELECT\s+TOP\s*\(?\s*(\d+)\s*\)?", Options);
            if (top.Success)
                sql = "SELECT " + sql.Substring(top.Length) + " LIMIT " + top.Groups[1].Value;
            return sql;
        }

        StatementResult Execute(string statement, Dictionary<string, object> parameters)
        {
            // The statement is skipped, so the column gets no default, unlike in SQL Server.
            if (Regex.IsMatch(statement, @"^\s*ALTER\s+TABLE\s+.*\bADD\s+DEFAULT\b", Options))
                return new StatementResult();
            var sql = Translate(statement);
            var verb = Regex.Match(sql, @"^\s*(\w+)").Groups[1].Value.ToUpperInvariant();
            if (verb == "SELECT")
                return new StatementResult { Rows = Query(sql, parameters), Command = 0xC1 };
            return new StatementResult { Changed = Run(sql, parameters), Command = (ushort)(verb == "INSERT" ? 0xC3 : verb == "UPDATE" ? 0xC5 : verb == "DELETE" ? 0xC4 : 0) };
        }

        SqliteCommand Command(string sql, Dictionary<string, object> parameters)
        {
            var command = _db.CreateCommand();
            command.CommandText = sql;
            foreach (var p in parameters ?? new Dictionary<string, object>())
                if (Regex.IsMatch(sql, "@" + Regex.Escape(p.Key) + @"\b", RegexOptions.IgnoreCase))
                    command.Parameters.Add(new SqliteParameter("@" + p.Key, Store(p.Value)));
            return command;
        }

        /// <summary>The form a value is stored in: dates as text, decimals as reals, bits as 0 or 1.</summary>
        static object Store(object value)
        {
            switch (value)
            {
                case null: return DBNull.Value;
                case DateTime d: return d.ToString("yyyy-MM-dd HH:mm:ss.fff");
                case decimal m: return (double)m;
                case bool b: return b ? 1L : 0L;
                default: return value;
            }
        }

        long Run(string sql, Dictionary<string, object> parameters)
        {
            try
            {
                // Every SQLite failure comes back as error 50000, where SQL Server gives its own
                // number, such as 2627 for a duplicate primary key.
                using (var command = Command(sql, parameters))
                    return command.ExecuteNonQuery();
            }
            catch (SqliteException ex) { throw new SqlError(50000, ex.Message.Replace("SQLite error", "").Trim()); }
        }

        ResultSet Query(string sql, Dictionary<string, object> parameters)
        {
            var result = new ResultSet();
            try
            {
                using (var command = Command(sql, parameters))
                using (var reader = command.ExecuteReader())
                {
                    var declared = Enumerable.Range(0, reader.FieldCount).Select(i => (reader.GetDataTypeName(i) ?? "").ToLowerInvariant()).ToList();
                    while (reader.Read())
                    {
                        var row = new object[reader.FieldCount];
                        for (int i = 0; i < row.Length; i++) row[i] = reader.GetValue(i);
                        result.Rows.Add(row);
                    }
                    for (int i = 0; i < reader.FieldCount; i++)
                        result.Columns.Add(Describe(reader.GetName(i), declared[i], result.Rows.Select(r => r[i]).Where(v => !(v is DBNull)).ToList()));
                }
            }
            catch (SqliteException ex) { throw new SqlError(50000, ex.Message.Replace("SQLite error", "").Trim()); }
            return result;
        }

        /// <summary>The SQL Server type of a column: from its declared type, else from its values.</summary>
        static Column Describe(string name, string declared, List<object> values)
        {
            // Where SQLite reports no declared type, as for an expression, the kind is guessed
            // from the values: 5 and 3000000000 give BigInt, and no rows give NVarChar. SQL Server
            // knows each expression's type.
            var column = new Column { Name = name };
            var numeric = Regex.Match(declared, @"^(numeric|decimal)\s*(\(\s*(\d+)\s*(,\s*(\d+))?\s*\))?");
            if (numeric.Success)
            {
                column.Kind = ColumnKind.Decimal;
                if (numeric.Groups[3].Success) column.Precision = byte.Parse(numeric.Groups[3].Value);
                if (numeric.Groups[5].Success) column.Scale = byte.Parse(numeric.Groups[5].Value);
            }
            else if (declared.StartsWith("bigint")) column.Kind = ColumnKind.BigInt;
            else if (declared.StartsWith("int")) column.Kind = ColumnKind.Int;
            else if (declared.StartsWith("bit")) column.Kind = ColumnKind.Bit;
            else if (declared.Contains("date")) column.Kind = ColumnKind.DateTime;
            else if (declared.StartsWith("float") || declared.StartsWith("real")) column.Kind = ColumnKind.Float;
            else if (declared.Contains("binary") || declared == "image") column.Kind = ColumnKind.VarBinary;
            else if (declared.Length > 0 || values.Count == 0) column.Kind = ColumnKind.NVarChar;
            else if (values.All(v => v is long || v is int))
                column.Kind = values.All(v => Convert.ToInt64(v) >= int.MinValue && Convert.ToInt64(v) <= int.MaxValue) ? ColumnKind.Int : ColumnKind.BigInt;
            else if (values.All(v => v is double || v is long || v is int)) column.Kind = ColumnKind.Float;
            else if (values.All(v => v is byte[])) column.Kind = ColumnKind.VarBinary;
            else if (values.All(v => v is DateTime)) column.Kind = ColumnKind.DateTime;
            else if (values.All(v => v is decimal)) { column.Kind = ColumnKind.Decimal; column.Precision = 38; column.Scale = 8; }
            else column.Kind = ColumnKind.NVarChar;
            return column;
        }
    }
}
