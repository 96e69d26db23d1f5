/*
 * Registers the Access database infrastructure and the Access query services with dependency
 * injection, through two separate extension methods that a host calls, the first with a connection
 * string. The context is built through a factory whose options callback runs for each context it
 * creates, so every context gets the same Jet OLE DB settings.
 */
using System.Reflection;
using ZENLEVIO.Services.CommercialPricings.Application.Configuration.Queries;
using ZENLEVIO.Services.CommercialPricings.Application.Domain;
using ZENLEVIO.Services.CommercialPricings.Application.Domain.AccountInformations;
using ZENLEVIO.Services.CommercialPricings.Application.Domain.ManuallyAccountingHistories;
using ZENLEVIO.Services.CommercialPricings.Application.Domain.TransactionHistories;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.DataSource;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Database;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.AccountInformations;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.ManuallyAccountingHistories;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.TransactionHistories;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Access;

public static class ApplicationStartup
{
    public static IServiceCollection AddAccessInfrastructure(this IServiceCollection services, string connectionString)
    {
        // Each context made by the factory uses the Jet OLE DB provider with the given connection
        // string; sensitive data logging puts parameter values into log output.
        services.AddDbContextFactory<AccessDbContext>(
            (serviceProvider, optionsBuilder) =>
            {
                optionsBuilder.UseJetOleDb(connectionString,
                    builder => builder.UseOuterSelectSkipEmulationViaDataReader(true)).EnableSensitiveDataLogging();
                // Queries default to no tracking, so entities that are read are not watched by the
                // change tracker; the service shown here only reads.
                optionsBuilder.UseQueryTrackingBehavior(QueryTrackingBehavior.NoTracking);
            });

        services.AddScoped<IAccessDataSourceProvider, AccessDataSourceProvider>();
        services.AddScoped<IAccessUnitOfWork, AccessUnitOfWork>();

        return services;
    }

    public static IServiceCollection AddAccessServices(this IServiceCollection services)
    {
        services.AddMediatR(configuration =>
        {
            // MediatR handlers are found by scanning the assembly that declares the generic
            // IQuery<> type.
            configuration.RegisterServicesFromAssembly(Assembly.GetAssembly(typeof(IQuery<>))!);
        });

        services.AddScoped<IAccessTransactionHistoryService, TransactionHistoryService>();
        services.AddScoped<IAccessManuallyAccountingHistoryService, ManuallyAccountingHistoryService>();
        services.AddScoped<IAccessAccountInformationService, AccountInformationService>();

        return services;
    }
}
