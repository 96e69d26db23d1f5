/*
 * This is the Entity Framework Core context for the Access database. It declares no DbSet
 * properties: entities are reached through GetEntities, and the model comes entirely from the
 * configuration classes in this assembly.
 */
using System.Reflection;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.AccountAdvertBindings;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.AccountInformations;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.Adverts;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.ChargeTypes;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.ConfirmationInformations;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.ManuallyAccountingHistories;
using ZENLEVIO.Services.Common.Entities;
using Microsoft.EntityFrameworkCore;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Database;

public class AccessDbContext : DbContext
{
    private protected string _connectionString;

    public AccessDbContext(DbContextOptions<AccessDbContext> options)
        : base(options)
    {
    }

    /// <summary>
    /// The type must derive from EntityBase. It must also be configured in the model, otherwise EF
    /// Core throws when the returned set is queried.
    /// </summary>
    public DbSet<TEntity> GetEntities<TEntity>() where TEntity : EntityBase
    {
        return Set<TEntity>();
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // Scanning picks up every IEntityTypeConfiguration in this assembly, such as
        // AccountInformationTypeConfiguration. A new configuration class is applied without being
        // registered here.
        modelBuilder.ApplyConfigurationsFromAssembly(Assembly.GetExecutingAssembly());
    }
}
