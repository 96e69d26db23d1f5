/*
 * An empty interface gives the mock migration service its own type next to IMigrationService, so
 * both can be registered at once.
 */
namespace ZENLEVIO.Services.CommercialPricings.MigrationApp.Services
{
    public interface IMockMigrationService : IMigrationService
    {
    }
}
