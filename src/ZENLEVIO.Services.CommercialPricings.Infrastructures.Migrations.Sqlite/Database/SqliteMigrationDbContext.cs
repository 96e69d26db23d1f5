/*
 * EF Core context for the SQLite migration database. Its model is built from the entity
 * configurations in this assembly, and GetEntities hands out the set for any EntityBase type.
 */
using System.Reflection;
using ZENLEVIO.Services.CommercialPricings.Domain.ConfirmationStates;
using ZENLEVIO.Services.Common.Entities;
using Microsoft.EntityFrameworkCore;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Migrations.Sqlite.Database;

public class SqliteMigrationDbContext : DbContext
{
    public SqliteMigrationDbContext(DbContextOptions<SqliteMigrationDbContext> options) : base(options)
    {
    }

    public DbSet<TEntity> GetEntities<TEntity>() where TEntity : EntityBase
    {
        return Set<TEntity>();
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // Scanning this assembly picks up every IEntityTypeConfiguration here, including internal
        // ones, so a new configuration class needs no registration in this method.
        modelBuilder.ApplyConfigurationsFromAssembly(typeof(SqliteMigrationDbContext).Assembly);
    }
}
