// Part of the SQL Server stand-in (see Program.cs): the data in SQLite and the stored procedures.
using System.Globalization;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

/// <summary>An error that goes back to the client as an ERROR token.</summary>
class SqlError : Exception
{
    public SqlError(string message) : base(message) { }
}

/// <summary>One result set. Column types: i int, b bit, d datetime, f float, s nvarchar(max).</summary>
class ResultSet
{
    public List<string> Names = new List<string>();
    public List<char> Types = new List<char>();
    public List<object[]> Rows = new List<object[]>();
}

/// <summary>What a procedure did: its result sets, or the rows that it changed.</summary>
class Outcome
{
    public List<ResultSet> Sets = new List<ResultSet>();
    public int Changed = -1;
    public ushort Command;
}

class Database
{
    public const ushort Select = 0xC1, Insert = 0xC3, Delete = 0xC4, Update = 0xC5;
    readonly SqliteConnection connection;
    readonly object gate = new object();
    // procedure name -> its parameters in order, each with its default (DBNull where it has none)
    readonly Dictionary<string, List<KeyValuePair<string, object>>> procedures =
        new Dictionary<string, List<KeyValuePair<string, object>>>(StringComparer.OrdinalIgnoreCase);

    public Database(string file, string script)
    {
        bool fresh = !File.Exists(file);
        connection = new SqliteConnection("Data Source=" + file);
        connection.Open();
        // Only CREATE TABLE and INSERT batches run, and only for a new file, so later edits to the
        // script's tables never reach an existing file. Procedure bodies are never run; their
        // headers only give parameters and defaults. SQL Server, by contrast, runs every batch.
        foreach (string batch in Regex.Split(File.ReadAllText(script), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
        {
            string text = Regex.Replace(batch, @"^\s*--.*$", "", RegexOptions.Multiline).Trim();
            Match proc = Regex.Match(text, @"^CREATE\s+PROCEDURE\s+(\w+)(.*?)^AS\s*$", RegexOptions.Singleline | RegexOptions.Multiline | RegexOptions.IgnoreCase);
            if (proc.Success)
                procedures[proc.Groups[1].Value] = Parameters(proc.Groups[2].Value);
            else if (fresh && Regex.IsMatch(text, @"^(CREATE\s+TABLE|INSERT)\b", RegexOptions.IgnoreCase))
                new SqliteCommand(ToSqlite(text), connection).ExecuteNonQuery();
        }
    }

    /// <summary>The few rewrites that SQLite needs in the script's CREATE TABLE and INSERT batches.</summary>
    static string ToSqlite(string sql)
    {
        sql = Regex.Replace(sql, @"\bint\s+IDENTITY\s*\(\s*1\s*,\s*1\s*\)\s+PRIMARY\s+KEY", "INTEGER PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"\(\s*max\s*\)", "", RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"\bGETDATE\(\)", "datetime('now','localtime')", RegexOptions.IgnoreCase);
        return Regex.Replace(sql, @"\bN'", "'");
    }

    static List<KeyValuePair<string, object>> Parameters(string header)
    {
        var list = new List<KeyValuePair<string, object>>();
        foreach (Match m in Regex.Matches(header, @"@(\w+)\s+\w+(?:\(\s*\w+\s*\))?(?:\s*=\s*(N?'[^']*'|[\w-]+))?"))
        {
            string d = m.Groups[2].Value;
            object value = !m.Groups[2].Success ? DBNull.Value
                : d.Equals("NULL", StringComparison.OrdinalIgnoreCase) ? null
                : d.EndsWith("'") ? d.Substring(d.IndexOf('\'') + 1, d.Length - d.IndexOf('\'') - 2)
                : (object)int.Parse(d, CultureInfo.InvariantCulture);
            list.Add(new KeyValuePair<string, object>(m.Groups[1].Value, value));
        }
        return list;
    }

    /// <summary>
    /// Runs a procedure of the script. The arguments are named without "@"; a parameter that is
    /// not given takes its default from the script.
    /// </summary>
    public Outcome Execute(string name, Dictionary<string, object> given)
    {
        if (!procedures.TryGetValue(name, out var declared))
            throw new SqlError("Could not find stored procedure '" + name + "'.");
        foreach (string key in given.Keys)
            if (!declared.Exists(p => p.Key.Equals(key, StringComparison.OrdinalIgnoreCase)))
                throw new SqlError("@" + key + " is not a parameter for procedure " + name + ".");
        var p = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        foreach (var d in declared)
        {
            if (given.TryGetValue(d.Key, out object v)) p[d.Key] = v;
            else if (d.Value == DBNull.Value) throw new SqlError("Procedure or function '" + name + "' expects parameter '@" + d.Key + "', which was not supplied.");
            else p[d.Key] = d.Value;
        }
        // Calls are served one at a time over a single SQLite connection, whereas SQL Server runs
        // sessions side by side.
        lock (gate)
        {
            try
            {
                return Run(name, p);
            }
            catch (SqliteException e)
            {
                throw new SqlError(e.Message);
            }
        }
    }

    Outcome Run(string name, Dictionary<string, object> p)
    {
        switch (name.ToLowerInvariant())
        {
            case "d_condition":
                {
                    string top = Text(p, "TopNum").Trim();
                    // Only "Top n" passes here. Forms SQL Server accepts, such as "Top (20)" or
                    // "Top 10 Percent", are refused with a syntax error.
                    Match m = Regex.Match(top, @"^top\s+(\d+)$", RegexOptions.IgnoreCase);
                    if (top != "" && !m.Success) throw new SqlError("Incorrect syntax near '" + top + "'.");
                    string order = Text(p, "OrderBy");
                    // FieldList, Conditions and OrderBy run in SQLite as given. T-SQL-only text in
                    // them, such as GETDATE(), fails here, though SQL Server would run it.
                    return Query("SELECT " + Text(p, "FieldList", "*") + " FROM " + Table(p["TableName"]) + " WHERE 1=1 " + Text(p, "Conditions")
                        + (order.Trim() == "" ? "" : " ORDER BY " + order) + (m.Success ? " LIMIT " + m.Groups[1].Value : ""), p);
                }
            case "d_pagination":
                {
                    int page = Math.Max(1, Convert.ToInt32(p["CurrPage"])), size = Convert.ToInt32(p["PageSize"]);
                    if (size == 0) throw new SqlError("Divide by zero error encountered.");
                    string order = Text(p, "OrderBy").Trim() == "" ? Text(p, "PKey") : Text(p, "OrderBy");
                    string from = " FROM " + Table(p["TableName"]) + " WHERE 1=1 " + Text(p, "Condition");
                    Outcome outcome = Query("SELECT " + Text(p, "FieldList", "*") + from + " ORDER BY " + order + " LIMIT " + size + " OFFSET " + (page - 1) * size, p);
                    int count = Convert.ToInt32(new SqliteCommand("SELECT COUNT(*)" + from, connection).ExecuteScalar());
                    var totals = new ResultSet { Names = { "RecordCount", "PageCount" }, Types = { 'i', 'i' } };
                    totals.Rows.Add(new object[] { count, (count + size - 1) / size });
                    outcome.Sets.Add(totals);
                    return outcome;
                }
            case "d_admin_getinfobyname":
                return Query("SELECT * FROM D_Admin WHERE UserName = @UserName", p);
            case "d_admin_power":
                return Change(Update, "UPDATE D_Admin SET UserPower = CASE WHEN UserPower = 1 THEN 0 ELSE 1 END WHERE Id = @Id", p);
            case "d_admin_temp":
                return Change(Update, "UPDATE D_Admin SET TempPwd = IFNULL(@TempPwd, '') WHERE Id = @Id", p);
            case "d_message_state":
                return Change(Update, "UPDATE D_Message SET State = CASE WHEN State = 1 THEN 0 ELSE 1 END WHERE Id = @Id", p);
            case "d_message_updates":
                return Change(Update, "UPDATE D_Message SET State = 1 WHERE Id = @Id", p);
            case "d_category_create":
            case "d_category_update":
                // A FileName that another category of the table already has is refused: no row changes.
                if (Text(p, "FileName") != "" && (long)Command("SELECT COUNT(*) FROM " + Table(p["TableName"]) + " WHERE FileName = @FileName"
                    + (p.ContainsKey("Id") ? " AND Id <> @Id" : ""), p).ExecuteScalar() > 0)
                    return new Outcome { Changed = 0, Command = name.EndsWith("Create", StringComparison.OrdinalIgnoreCase) ? Insert : Update };
                break;
        }
        // By the name patterns <table>_Create, _Update, _Del, _Dels and _GetInfoById; where the
        // procedure takes @TableName, that names the table.
        int cut = name.LastIndexOf('_');
        string table = Table(p.Remove("TableName", out object t) ? t : name.Substring(0, cut));
        List<string> columns = p.Keys.Where(k => !k.Equals("Id", StringComparison.OrdinalIgnoreCase)).ToList();
        switch (name.Substring(cut + 1).ToLowerInvariant())
        {
            case "create":
                return Change(Insert, "INSERT INTO " + table + " (" + string.Join(", ", columns) + ") VALUES (" + string.Join(", ", columns.Select(c => "@" + c)) + ")", p);
            case "update":
                return Change(Update, "UPDATE " + table + " SET " + string.Join(", ", columns.Select(c => c + " = @" + c)) + " WHERE Id = @Id", p);
            case "del":
                return Change(Delete, "DELETE FROM " + table + " WHERE Id = @Id", p);
            case "dels":
                return Change(Delete, "DELETE FROM " + table + " WHERE instr(',' || @Id || ',', ',' || Id || ',') > 0", p);
            case "getinfobyid":
                return Query("SELECT * FROM " + table + " WHERE Id = @Id", p);
        }
        // A procedure the script declares that matches neither a case nor a name pattern above
        // fails here, while SQL Server would run its body.
        throw new SqlError("The stand-in does not carry out procedure '" + name + "'.");
    }

    static string Text(Dictionary<string, object> p, string key, string empty = "")
    {
        return p[key] == null ? empty : Convert.ToString(p[key], CultureInfo.InvariantCulture);
    }

    /// <summary>A table name that comes in as a value: it must be a table of the script.</summary>
    string Table(object name)
    {
        var check = new SqliteCommand("SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name = @name COLLATE NOCASE", connection);
        check.Parameters.AddWithValue("@name", name ?? "");
        if ((long)check.ExecuteScalar() == 0) throw new SqlError("Invalid object name '" + name + "'.");
        return "\"" + name + "\"";
    }

    SqliteCommand Command(string sql, Dictionary<string, object> p)
    {
        var command = new SqliteCommand(sql, connection);
        foreach (var pair in p)
            if (sql.Contains("@" + pair.Key))
                command.Parameters.AddWithValue("@" + pair.Key, pair.Value ?? DBNull.Value);
        return command;
    }

    Outcome Change(ushort kind, string sql, Dictionary<string, object> p)
    {
        return new Outcome { Changed = Command(sql, p).ExecuteNonQuery(), Command = kind };
    }

    Outcome Query(string sql, Dictionary<string, object> p)
    {
        var set = new ResultSet();
        using (SqliteDataReader reader = Command(sql, p).ExecuteReader())
        {
            for (int i = 0; i < reader.FieldCount; i++)
                set.Names.Add(reader.GetName(i));
            while (reader.Read())
            {
                if (set.Types.Count == 0)
                    for (int i = 0; i < reader.FieldCount; i++)
                        set.Types.Add(TypeOf(reader.GetDataTypeName(i)));
                var row = new object[reader.FieldCount];
                for (int i = 0; i < row.Length; i++)
                    row[i] = reader.IsDBNull(i) ? null : Value(set.Types[i], reader.GetValue(i));
                set.Rows.Add(row);
            }
            if (set.Types.Count == 0)
                for (int i = 0; i < reader.FieldCount; i++)
                    set.Types.Add(TypeOf(Declared(reader, i)));
        }
        var outcome = new Outcome();
        outcome.Sets.Add(set);
        return outcome;
    }

    static string Declared(SqliteDataReader reader, int i)
    {
        try { return reader.GetDataTypeName(i); } catch (InvalidOperationException) { return "nvarchar"; }
    }

    static char TypeOf(string declared)
    {
        declared = declared.ToLowerInvariant();
        return declared.Contains("bit") ? 'b' : declared.Contains("int") ? 'i' : declared.Contains("date") ? 'd'
            : declared.Contains("real") || declared.Contains("float") ? 'f' : 's';
    }

    static object Value(char type, object v)
    {
        switch (type)
        {
            case 'i': return Convert.ToInt32(v, CultureInfo.InvariantCulture);
            case 'b': return Convert.ToInt64(v, CultureInfo.InvariantCulture) != 0;
            case 'd': return v is DateTime ? v : DateTime.Parse(Convert.ToString(v, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            case 'f': return Convert.ToDouble(v, CultureInfo.InvariantCulture);
            default: return Convert.ToString(v, CultureInfo.InvariantCulture);
        }
    }
}
