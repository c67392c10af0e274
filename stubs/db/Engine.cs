// Stand-in for the ERP database on SQL Server: keeps the data in SQLite, built at start from
// schema.sql and seed.sql, and runs each command as SQL Server would answer it: a procedure call
// runs that procedure's stand-in statements from routines.sql, any other command runs on SQLite
// after the rewrites SQLite needs, with each xmofn_ function call replaced by its stand-in select.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

/// <summary>
/// Engine answers each command with a list of Result objects, whose Column types Describe picks and
/// Tds turns into TDS tokens, and it reports refusals as SqlError carrying a SQL Server error
/// number.
/// </summary>
enum SqlType { Int, BigInt, Bit, Decimal, Float, DateTime, NVarChar }

class Column { public string Name; public SqlType Type; public int Scale; }

// A result set (Columns and Rows) or, with Columns null, the row count of a statement.
class Result { public List<Column> Columns; public List<object[]> Rows = new List<object[]>(); public long RowCount; }

class SqlError : Exception
{
    public int Number;
    public SqlError(int number, string message) : base(message) { Number = number; }
}

class Engine
{
    const RegexOptions I = RegexOptions.IgnoreCase;
    readonly SqliteConnection db = new SqliteConnection("Data Source=:memory:");
    readonly Dictionary<string, (string[] Formals, string Body)> routines = new Dictionary<string, (string[], string)>(StringComparer.OrdinalIgnoreCase);
    readonly Dictionary<string, string> columnTypes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

    public Engine(string dir)
    {
        db.Open();
        foreach (var file in new[] { "schema.sql", "seed.sql" })
            using (var cmd = db.CreateCommand()) { cmd.CommandText = File.ReadAllText(Path.Combine(dir, file)); cmd.ExecuteNonQuery(); }
        // Each routine starts with a line "-- name: xmofn_X(@A, @B)" (formals for functions) or "-- name: xmosp_X".
        foreach (var part in Regex.Split(File.ReadAllText(Path.Combine(dir, "routines.sql")), @"^-- name: ", RegexOptions.Multiline).Skip(1))
        {
            var head = Regex.Match(part, @"^(\w+)\s*(?:\(([^)]*)\))?");
            var formals = head.Groups[2].Value.Split(',').Select(f => f.Trim().TrimStart('@')).Where(f => f != "").ToArray();
            routines[head.Groups[1].Value] = (formals, part.Substring(part.IndexOf('\n') + 1).Trim().TrimEnd(';'));
        }
        using (var cmd = db.CreateCommand())
        {
            cmd.CommandText = "select p.name, p.type from sqlite_master m join pragma_table_info(m.name) p where m.type = 'table'";
            using (var r = cmd.ExecuteReader())
                while (r.Read()) if (!columnTypes.ContainsKey(r.GetString(0))) columnTypes[r.GetString(0)] = r.GetString(1);
        }
    }

    public List<Result> Execute(string sql, Dictionary<string, object> pars)
    {
        lock (db)
        {
            var code = Regex.Replace(Regex.Replace(sql, @"--[^\n]*", ""), @"'[^']*'", "''");
            CheckNames(code, pars);
            var exec = Regex.Match(code, @"\bexec(?:ute)?\s+(?:@\w+\s*=\s*)?(?:dbo\.)?(\w+)", I);
            if (exec.Success)
            {
                if (!routines.TryGetValue(exec.Groups[1].Value, out var proc))
                    throw new SqlError(2812, $"Could not find stored procedure '{exec.Groups[1].Value}'.");
                var all = Run(proc.Body, pars);
                // A procedure call returns only one result set: the last one with columns, or else
                // the last row count. SQL Server returns every result set and count the procedure
                // produces.
                var answer = all.LastOrDefault(r => r.Columns != null) ?? all.Last();
                // The command's closing "select Name = @X" reads its own variable: the procedure sets @X only through
                // "exec @X =" or "@X output"; else @X keeps its sent value, or null when only declared.
                var call = code.Substring(exec.Index);
                foreach (Match item in Regex.Matches(Regex.Match(call, @"\bselect\b(.*)$", I | RegexOptions.Singleline).Groups[1].Value, @"(\w+)\s*=\s*[^@,]*@(\w+)"))
                {
                    int col = answer.Columns?.FindIndex(c => c.Name.Equals(item.Groups[1].Value, StringComparison.OrdinalIgnoreCase)) ?? -1;
                    var v = item.Groups[2].Value;
                    if (col >= 0 && !Regex.IsMatch(call, $@"\bexec(?:ute)?\s+@{v}\s*=|@{v}\s+output\b", I))
                        foreach (var row in answer.Rows) row[col] = pars.TryGetValue(v, out var sent) ? sent : null;
                }
                return new List<Result> { answer };
            }
            return Run(Rewrite(sql), pars);
        }
    }

    // SQL Server refuses an @name that is neither sent nor declared, and a declared name that is also sent.
    static void CheckNames(string code, Dictionary<string, object> pars)
    {
        var declared = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        foreach (Match d in Regex.Matches(code, @"\bdeclare\b(.*?)(?=\b(?:exec|execute|select|set|declare|insert|update|delete)\b|$)", I | RegexOptions.Singleline))
            foreach (Match n in Regex.Matches(d.Groups[1].Value, @"@(\w+)"))
            {
                if (pars.ContainsKey(n.Groups[1].Value))
                    throw new SqlError(134, $"The variable name '@{n.Groups[1].Value}' has already been declared. Variable names must be unique within a query batch or stored procedure.");
                declared.Add(n.Groups[1].Value);
            }
        foreach (Match n in Regex.Matches(code, @"(?<!@)@(\w+)"))
            if (!declared.Contains(n.Groups[1].Value) && !pars.ContainsKey(n.Groups[1].Value))
                throw new SqlError(137, $"Must declare the scalar variable \"@{n.Groups[1].Value}\".");
    }

    string Rewrite(string sql)
    {
        // "select Name = expr" becomes "select expr as Name" in the first select list.
        sql = Regex.Replace(sql, @"^(\s*select\s+)(\w+)\s*=\s*(.+?)(\s+from\b|\s*$)", "$1$3 as $2$4", I | RegexOptions.Singleline);
        sql = Regex.Replace(sql, @"\bdbo\.", "", I);
        var top = Regex.Match(sql, @"\btop\s+(\d+)\s", I);
        if (top.Success) sql = sql.Remove(top.Index, top.Length).TrimEnd().TrimEnd(';') + " limit " + top.Groups[1].Value;
        sql = Regex.Replace(sql, @"\bisnull\s*\(", "ifnull(", I);
        Match call;
        while ((call = Regex.Match(sql, @"\b(xmofn_\w+)\s*\(", I)).Success)
        {
            if (!routines.TryGetValue(call.Groups[1].Value, out var fn))
                throw new SqlError(208, $"Invalid object name '{call.Groups[1].Value}'.");
            int depth = 1, end = call.Index + call.Length, start = end;
            var args = new List<string>();
            for (; depth > 0; end++)
            {
                char c = sql[end];
                if (c == '(') depth++;
                else if (c == ')' && --depth == 0 || c == ',' && depth == 1) { args.Add(sql.Substring(start, end - start).Trim()); start = end + 1; }
            }
            var body = Regex.Replace(fn.Body, @"@(\w+)", m =>
            {
                int i = Array.FindIndex(fn.Formals, f => f.Equals(m.Groups[1].Value, StringComparison.OrdinalIgnoreCase));
                return i < 0 ? m.Value : "(" + args[i] + ")";
            });
            sql = sql.Substring(0, call.Index) + "(" + body + ")" + sql.Substring(end);
        }
        return Regex.Replace(sql, @"\bconvert\s*\(\s*datetime\s*,\s*(@\w+)\s*,\s*102\s*\)", "datetime(replace($1, '.', '-'))", I);
    }

    List<Result> Run(string sql, Dictionary<string, object> pars)
    {
        var results = new List<Result>();
        using (var cmd = db.CreateCommand())
        {
            cmd.CommandText = sql;
            foreach (var name in Regex.Matches(sql, @"@\w+").Select(m => m.Value).Distinct())
                cmd.Parameters.AddWithValue(name, ToSqlite(pars.TryGetValue(name.Substring(1), out var v) ? v : null));
            try
            {
                using (var r = cmd.ExecuteReader())
                {
                    do
                    {
                        if (r.FieldCount == 0) continue;
                        var res = new Result { Columns = new List<Column>() };
                        while (r.Read())
                        {
                            var row = new object[r.FieldCount];
                            r.GetValues(row);
                            res.Rows.Add(row);
                        }
                        for (int i = 0; i < r.FieldCount; i++) res.Columns.Add(Describe(r.GetName(i), res.Rows.Select(x => x[i])));
                        results.Add(res);
                    } while (r.NextResult());
                    if (results.Count == 0) results.Add(new Result { RowCount = Math.Max(0, r.RecordsAffected) });
                }
            }
            catch (SqliteException e) { throw new SqlError(50000, e.Message); }
        }
        return results;
    }

    static object ToSqlite(object v)
    {
        switch (v)
        {
            case null: return DBNull.Value;
            case bool b: return b ? 1 : 0;
            // Decimal parameters reach SQLite as double, so they can lose digits that a SQL Server
            // decimal keeps.
            case decimal d: return (double)d;
            case DateTime t: return t.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            default: return v;
        }
    }

    // A column takes the type that the schema declares for its name, else the type of its values.
    Column Describe(string name, IEnumerable<object> values)
    {
        var c = new Column { Name = name, Type = SqlType.NVarChar };
        if (columnTypes.TryGetValue(name, out var decl))
        {
            var t = decl.ToUpperInvariant();
            var scale = Regex.Match(t, @",\s*(\d+)\)");
            c.Scale = scale.Success ? int.Parse(scale.Groups[1].Value) : 0;
            c.Type = t.StartsWith("BIGINT") ? SqlType.BigInt : t.StartsWith("BIT") ? SqlType.Bit
                : t.Contains("INT") ? SqlType.Int : t.StartsWith("DECIMAL") || t.StartsWith("NUMERIC") ? SqlType.Decimal
                : t.StartsWith("FLOAT") || t.StartsWith("REAL") ? SqlType.Float : t.StartsWith("DATE") ? SqlType.DateTime : SqlType.NVarChar;
            return c;
        }
        var first = values.FirstOrDefault(v => v != null && !(v is DBNull));
        if (first is long) c.Type = values.All(v => !(v is long l) || (l >= int.MinValue && l <= int.MaxValue)) ? SqlType.Int : SqlType.BigInt;
        else if (first is double) c.Type = SqlType.Float;
        return c;
    }
}
