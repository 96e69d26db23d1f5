/*
 * Wraps the injected SqliteDbContext so callers can swap its connection string, test connectivity
 * and confirm that the target is a SQLite database file. All operations act on that one context's
 * Database facade, so a connection string set here applies to later queries through the same
 * context instance. The injected configuration is stored but not read by any method here.
 */
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Sqlite.Database;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Sqlite.DataSource;

public class SqliteDataSourceProvider : ISqliteDataSourceProvider
{
    private readonly SqliteDbContext _dbContext;
    private readonly IConfiguration _configuration;

    public SqliteDataSourceProvider(SqliteDbContext dbContext, IConfiguration configuration)
    {
        _dbContext = dbContext;
        _configuration = configuration;
    }
    
    public void SetConnectionString(string connectionString)
    {
        _dbContext.Database.SetConnectionString(connectionString);
    }

    public string GetConnectionString()
    {
        return _dbContext.Database.GetConnectionString();
    }

    /// <summary>
    /// Opens and closes the connection explicitly before asking EF Core, so any exception from
    /// opening, closing or the check itself yields false instead of propagating.
    /// </summary>
    public bool CanConnect()
    {
        try
        {
            _dbContext.Database.OpenConnection();
            _dbContext.Database.CloseConnection();
            return _dbContext.Database.CanConnect();
        }
        catch
        {
            return false;
        }
    }
    
    /// <summary>
    /// Only file extensions in this list count as SQLite files.
    /// </summary>
    public bool IsSqlite()
    {
        var extensions = new[]
            {
                ".sqlite", 
                ".sqlite3",
                ".db",
                ".db3",
                ".s3db",
                ".sl3"
            }
            .ToList();

        // Reads the Data Source path from the current connection string and takes its extension,
        // for example "Data Source=C:\\data\\prices.DB" gives ".DB".
        var extension = new FileInfo(new SqliteConnectionStringBuilder(GetConnectionString()).DataSource).Extension;
        // Both conditions must hold: the context must use the SQLite provider and the extension
        // must match case-insensitively, so ".DB" matches ".db".
        return _dbContext.Database.IsSqlite() && extensions.Contains(extension, StringComparer.CurrentCultureIgnoreCase);
    }
}
