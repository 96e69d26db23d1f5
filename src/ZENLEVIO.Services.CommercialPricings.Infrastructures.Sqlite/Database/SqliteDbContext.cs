/*
 * Defines the EF Core context for the SQLite store, with its model built from the type
 * configurations in this assembly.
 */
using ZENLEVIO.Services.Common.Entities;
using Microsoft.EntityFrameworkCore;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Sqlite.Database;

public class SqliteDbContext : DbContext
{
    public SqliteDbContext(DbContextOptions<SqliteDbContext> options)
        : base(options) 
    { 
    }

    /// <summary>
    /// Gives typed access to any entity derived from EntityBase without a declared DbSet property
    /// per entity.
    /// </summary>
    public DbSet<TEntity> GetEntities<TEntity>() where TEntity : EntityBase => Set<TEntity>();

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // Applies every IEntityTypeConfiguration in this assembly, so adding a configuration class
        // is enough to map a new entity.
        modelBuilder.ApplyConfigurationsFromAssembly(typeof(SqliteDbContext).Assembly);
    }
}
