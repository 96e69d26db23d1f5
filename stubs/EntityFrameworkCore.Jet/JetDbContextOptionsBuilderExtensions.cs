// Stand-in for the NuGet package EntityFrameworkCore.Jet(.OleDb), which this registry does not serve and whose
// Access (ACE OLE DB) engine exists only on Windows. UseJetOleDb hands on to Microsoft.EntityFrameworkCore.Sqlite:
// the "Access" database is a SQLite file holding the Access tables and columns. A connection string may be a bare
// file path or "Data Source=..."; the file is opened read-write and never created, so a missing file does not open.
using System.Data.Common;
using System.Text;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Sqlite.Storage.Internal;
using Microsoft.EntityFrameworkCore.Storage;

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
        return optionsBuilder.UseSqlite(JetRelationalConnection.ToSqlite(connectionString))
            .ReplaceService<ISqliteRelationalConnection, JetRelationalConnection>();
    }

    public static bool IsJet(this DatabaseFacade database) => database.GetService<IRelationalConnection>() is JetRelationalConnection;
}

/// <summary>The SQLite connection of a Jet context: an Access connection string becomes "Mode=ReadWrite;Data Source=file".</summary>
public class JetRelationalConnection : SqliteRelationalConnection
{
    public JetRelationalConnection(RelationalConnectionDependencies dependencies, IRawSqlCommandBuilder rawSqlCommandBuilder,
        IDiagnosticsLogger<DbLoggerCategory.Infrastructure> logger)
        : base(dependencies, rawSqlCommandBuilder, logger)
    {
    }

    public override string? ConnectionString
    {
        get => base.ConnectionString;
        set => base.ConnectionString = ToSqlite(value);
    }

    public static string ToSqlite(string? connectionString)
    {
        var filePath = connectionString?.Trim() ?? string.Empty;
        if (filePath.Contains('='))
        {
            var builder = new DbConnectionStringBuilder { ConnectionString = filePath };
            filePath = builder.TryGetValue("Data Source", out var dataSource) ? dataSource?.ToString() ?? string.Empty : string.Empty;
        }

        var text = new StringBuilder("Mode=ReadWrite");
        DbConnectionStringBuilder.AppendKeyValuePair(text, "Data Source", filePath);
        return text.ToString();
    }
}
