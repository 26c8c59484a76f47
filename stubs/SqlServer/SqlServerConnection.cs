// Stand-in for SQL Server: a SQLite connection whose commands rewrite the T-SQL that src/ sends,
// and nothing more: the [database].[dbo]. and [dbo]. prefixes are dropped,
// CONVERT(VARCHAR(n), x, 120) becomes the first n characters of the ISO text of x, and GETDATE()
// the local time now.
using System.Diagnostics.CodeAnalysis;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServer.Stub;

public class SqlServerConnection : SqliteConnection
{
    public SqlServerConnection(string connectionString)
        : base(connectionString)
    {
    }

    public override SqliteCommand CreateCommand() => new SqlServerCommand { Connection = this };
}

public class SqlServerCommand : SqliteCommand
{
    [AllowNull]
    public override string CommandText
    {
        get => base.CommandText;
        set => base.CommandText = Rewrite(value ?? string.Empty);
    }

    public static string Rewrite(string sql)
    {
        sql = Regex.Replace(sql, @"(\[[^\]]+\]\.)?\[dbo\]\.", string.Empty, RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"GETDATE\(\)", "datetime('now', 'localtime')", RegexOptions.IgnoreCase);
        return Regex.Replace(sql, @"CONVERT\(\s*VARCHAR\((\d+)\)\s*,\s*(.+?)\s*,\s*120\s*\)", "substr($2, 1, $1)", RegexOptions.IgnoreCase);
    }
}
