// Stand-in for the NuGet package EntityFrameworkCore.Jet(.OleDb), which this registry does not serve and whose
// Access (ACE OLE DB) engine exists only on Windows. UseJetOleDb hands on to Microsoft.EntityFrameworkCore.Sqlite:
// the "Access" database is a SQLite file holding the Access tables and columns. A connection string may be a bare
// file path or "Data Source=..."; the file is opened read-write and never created, so a missing file does not open.
using System.Data.Common;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore.Infrastructure;

namespace Microsoft.EntityFrameworkCore;

public class JetDbContextOptionsBuilder
{
    public JetDbContextOptionsBuilder UseOuterSelectSkipEmulationViaDataReader(bool enabled = true) => this;
}

public static class JetDbContextOptionsBuilderExtensions
{
    public static DbContextOptionsBuilder UseJetOleDb(this DbContextOptionsBuilder optionsBuilder, string? connectionString,
        Action<JetDbContextOptionsBuilder>? jetOptionsAction = null)
    {
        jetOptionsAction?.Invoke(new JetDbContextOptionsBuilder());
        return optionsBuilder.UseSqlite(new JetConnection(connectionString));
    }

    public static bool IsJet(this DatabaseFacade database) => database.GetDbConnection() is JetConnection;
}

/// <summary>A SQLite connection that takes an Access connection string: "Mode=ReadWrite;Data Source=file".</summary>
public class JetConnection : SqliteConnection
{
    public JetConnection(string? connectionString) => ConnectionString = connectionString!;

    public override string ConnectionString
    {
        get => base.ConnectionString;
        set
        {
            var text = new System.Text.StringBuilder("Mode=ReadWrite");
            DbConnectionStringBuilder.AppendKeyValuePair(text, "Data Source", GetFilePath(value ?? string.Empty));
            base.ConnectionString = text.ToString();
        }
    }

    private static string GetFilePath(string connectionString)
    {
        if (!connectionString.Contains('='))
            return connectionString.Trim();

        var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
        return builder.TryGetValue("Data Source", out var dataSource) ? dataSource?.ToString() ?? string.Empty : string.Empty;
    }
}
