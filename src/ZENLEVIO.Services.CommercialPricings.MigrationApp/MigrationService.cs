/*
 * Copies data from an Access database into a SQLite migration database and reports each step
 * through Prism events. MigrateAsync can first clear the destination tables, then reads each small
 * source table in full, converts every row to its SQLite counterpart and bulk inserts or updates
 * the rows in dependency order. Transaction and manual accounting histories are read page by page
 * through the Access history services, optionally limited to rows from a start date up to now.
 * Every step publishes MigrationProgressEvent and MigrationStepCompletedEvent payloads, and
 * failures in the write and paging steps go into the step payload instead of being thrown, so
 * later steps still run. MigrateUserSettingsAsync copies the user settings file and then publishes
 * MigrationCompletedEvent.
 */
using EFCore.BulkExtensions;
using ZENLEVIO.Services.CommercialPricings.Application.Domain;
using ZENLEVIO.Services.CommercialPricings.Domain.AccountInformations;
using ZENLEVIO.Services.CommercialPricings.Domain.ManuallyAccountingHistories;
using ZENLEVIO.Services.CommercialPricings.Domain.TransactionHistories;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.SeedWork;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Sqlite.Database;
using ZENLEVIO.Services.CommercialPricings.MigrationApp.PubSubEvents;
using ZENLEVIO.Services.CommercialPricings.MigrationApp.PubSubEvents.Payloads;
using ZENLEVIO.Services.CommercialPricings.MigrationApp.Providers;
using ZENLEVIO.Services.CommercialPricings.MigrationApp.Services;
using ZENLEVIO.Services.Common.Queries.Descriptors;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Prism.Events;

namespace ZENLEVIO.Services.CommercialPricings.MigrationApp;

public class MigrationService : IMigrationService
{
    /// <summary>
    /// Context holding the application's SQLite entities with navigation collections; here it is
    /// used only to remove inactive accounts, and its changes are saved through _sqliteUnitOfWork.
    /// </summary>
    private readonly SqliteDbContext _sqliteDbContext;
    /// <summary>
    /// Destination of every delete, history page upsert and extra-service lookup; the other tables
    /// are written through _sqliteMigrationUnitOfWork instead.
    /// </summary>
    private readonly Infrastructures.Migrations.Sqlite.Database.SqliteMigrationDbContext _sqliteMigrationDbContext;
    /// <summary>
    /// Source context that ReadSourceTableAsync queries table by table.
    /// </summary>
    private readonly Infrastructures.Access.Database.AccessDbContext _accessDbContext;
    private readonly ISqliteUnitOfWork _sqliteUnitOfWork;
    private readonly ISqliteMigrationUnitOfWork _sqliteMigrationUnitOfWork;
    /// <summary>
    /// Provides the count and the Skip/Take paging for transaction histories, with or without a
    /// date range.
    /// </summary>
    private readonly Application.Domain.TransactionHistories.IAccessTransactionHistoryService _accessTransactionHistoryService;
    private readonly Application.Domain.ManuallyAccountingHistories.IAccessManuallyAccountingHistoryService _accessManuallyAccountingHistoryService;
    /// <summary>
    /// Taken from IOptions once in the constructor, so later option changes are not seen by this
    /// instance.
    /// </summary>
    private readonly Services.Options.MigrationServiceOptions _migrationServiceOptions;
    /// <summary>
    /// Carries every progress, step-completed and completed payload to subscribers; this class
    /// never reads events back.
    /// </summary>
    private readonly IEventAggregator _eventAggregator;
    private readonly ILogger<MigrationService> _logger;
    private readonly IUserSettingsFileProvider _userSettingsFileProvider;
    public MigrationService(
        Infrastructures.Migrations.Sqlite.Database.SqliteMigrationDbContext sqliteMigrationDbContext,
        Infrastructures.Access.Database.AccessDbContext accessDbContext,
        ISqliteUnitOfWork sqliteUnitOfWork,
        ISqliteMigrationUnitOfWork sqliteMigrationUnitOfWork,
        Application.Domain.TransactionHistories.IAccessTransactionHistoryService accessTransactionHistoryService,
        Application.Domain.ManuallyAccountingHistories.IAccessManuallyAccountingHistoryService accessManuallyAccountingHistoryService,
        IEventAggregator eventAggregator,
        IOptions<Services.Options.MigrationServiceOptions> options,
        IUserSettingsFileProvider userSettingsFileProvider,
        ILogger<MigrationService> logger,
        SqliteDbContext sqliteDbContext)
    {
        _sqliteDbContext = sqliteDbContext;
        _sqliteMigrationDbContext = sqliteMigrationDbContext;
        _accessDbContext = accessDbContext;
        _sqliteUnitOfWork = sqliteUnitOfWork;
        _sqliteMigrationUnitOfWork = sqliteMigrationUnitOfWork;
        _accessTransactionHistoryService = accessTransactionHistoryService;
        _accessManuallyAccountingHistoryService = accessManuallyAccountingHistoryService;
        _eventAggregator = eventAggregator;
        _logger = logger;
        _migrationServiceOptions = options.Value;
        _userSettingsFileProvider = userSettingsFileProvider;
    }

    /// <summary>
    /// A null start date migrates every history row; with a date, both history tables and the
    /// transaction extra services are limited to it. When onlyMigrateActiveAccounts is true,
    /// inactive accounts are deleted after everything has been copied.
    /// </summary>
    public async Task MigrateAsync(DateTime? transactionHistoryStartDateTime, bool onlyMigrateActiveAccounts)
    {
        // Tables whose rows carry ids of other tables (bindings, histories, transaction extra
        // services) are cleared before the tables they point at, such as adverts, extra services,
        // countries, destination types, accounts and charge types.
        if (_migrationServiceOptions.ClearSqliteDbBeforeMigrate)
        {
            await DeleteDestinationTableAsync<Infrastructures.Migrations.Sqlite.Domain.AccountAdvertBindings.AccountAdvertBinding>();
            await DeleteDestinationTableAsync<Infrastructures.Migrations.Sqlite.Domain.Adverts.Advert>();

            await DeleteDestinationTableAsync<Infrastructures.Migrations.Sqlite.Domain.ManuallyAccountingHistories.ManuallyAccountingHistory>();
            await DeleteDestinationTableAsync<Infrastructures.Migrations.Sqlite.Domain.TransactionExtraServices.TransactionExtraService>();
            await DeleteDestinationTableAsync<Infrastructures.Migrations.Sqlite.Domain.TransactionHistories.TransactionHistory>();

            await DeleteDestinationTableAsync<Infrastructures.Migrations.Sqlite.Domain.ExtraServices.ExtraService>();

            await DeleteDestinationTableAsync<Infrastructures.Migrations.Sqlite.Domain.DestinationCountries.DestinationCountry>();
            await DeleteDestinationTableAsync<Infrastructures.Migrations.Sqlite.Domain.FinalDestinationTypes.FinalDestinationType>();

            await DeleteDestinationTableAsync<Infrastructures.Migrations.Sqlite.Domain.AccountInformations.AccountInformation>();
            await DeleteDestinationTableAsync<Infrastructures.Migrations.Sqlite.Domain.ChargeTypes.ChargeType>();
            await DeleteDestinationTableAsync<Infrastructures.Migrations.Sqlite.Domain.ConfirmationStates.ConfirmationState>();
        }

        // All of these source tables are loaded fully into memory before any write starts, so an
        // exception while reading leaves the destination untouched beyond the optional clearing.
        var destinationCountries = await ReadSourceTableAsync<Infrastructures.Access.Domain.DestinationCountries.DestinationCountry>();
        var finalDestinationTypes = await ReadSourceTableAsync<Infrastructures.Access.Domain.FinalDestinationTypes.FinalDestinationType>();
        var chargeTypes = await ReadSourceTableAsync<Infrastructures.Access.Domain.ChargeTypes.ChargeType>();
        var accountInformations = await ReadSourceTableAsync<Infrastructures.Access.Domain.AccountInformations.AccountInformation>();
        var confirmationStates = await ReadSourceTableAsync<Infrastructures.Access.Domain.ConfirmationStates.ConfirmationState>();
        var extraServices = await ReadSourceTableAsync<Infrastructures.Access.Domain.ExtraServices.ExtraService>();
        var adverts = await ReadSourceTableAsync<Infrastructures.Access.Domain.Adverts.Advert>();
        var accountAdvertBindings = await ReadSourceTableAsync<Infrastructures.Access.Domain.AccountAdvertBindings.AccountAdvertBinding>();

        // Insert order is the reverse of the delete order: countries, destination types, charge
        // types and extra services go in before accounts, and adverts and accounts before the
        // bindings that point at both.
        await BulkInsertAsync(ParseFromDestinationCountries(destinationCountries));
        await BulkInsertAsync(ParseFromFinalDestinationTypes(finalDestinationTypes));
        await BulkInsertAsync(ParseFromChargeTypes(chargeTypes));
        await BulkInsertAsync(ParseFromExtraServices(extraServices));
        await BulkInsertAsync(ParseFromAccountInformations(accountInformations));
        await BulkInsertAsync(ParseFromConfirmationStates(confirmationStates));
        await BulkInsertAsync(ParseFromAdverts(adverts));
        await BulkInsertAsync(ParseFromAccountAdvertBindings(accountAdvertBindings));

        // Histories are copied after accounts and lookup tables, because their rows hold account,
        // country, destination type and, through extra services, service ids.
        await MigrateTransactionHistoriesAsync(transactionHistoryStartDateTime);

        await MigrateManuallyAccountingHistoriesAsync(transactionHistoryStartDateTime);

        // Only the message of an exception from the cleanup is logged, and MigrateAsync still
        // returns normally.
        try
        {
            if (onlyMigrateActiveAccounts)
            {
                // Loading every history and binding collection lets the context track those
                // dependents when each inactive account is removed; what happens to them on save
                // depends on the model's delete behavior.
                await _sqliteDbContext.GetEntities<AccountInformation>()
                    .Include(ai => ai.TransactionHistoryAccount1s)
                    .Include(ai => ai.TransactionHistoryAccount2s)
                    .Include(ai => ai.TransactionHistoryAccount3s)
                    .Include(ai => ai.ManuallyAccountingHistoryAccount1s)
                    .Include(ai => ai.ManuallyAccountingHistoryAccount2s)
                    .Include(ai => ai.ManuallyAccountingHistoryAccount3s)
                    .Include(ai => ai.AccountAdvertBindings)
                    .Where(ai => ai.Active == false)
                    .ForEachAsync(ai =>
                    {
                        // Remove only marks the account as deleted in the change tracker; nothing
                        // reaches the database until the commit below.
                        _sqliteDbContext.Remove(ai);
                    });

                await _sqliteUnitOfWork.CommitAsync();
            }
        }
        catch (Exception e)
        {
            _logger.LogError(e.Message);
        }
    }

    /// <summary>
    /// Progress is published as indeterminate because a single file copy has no measurable steps.
    /// </summary>
    public async Task MigrateUserSettingsAsync()
    {
        PublishMigrationProgress(Resources.LocalizedStrings.Instance[nameof(Resources.Strings.MsgMigratingUserSettingsStart)], 0, 0, 0, 0, false);

        // The copy runs only when both files already exist, and it overwrites the target; in every
        // other case a step with the localized failure message is reported instead.
        if (_userSettingsFileProvider.IsSourceFileExists() && _userSettingsFileProvider.IsTargetFileExists())
        {
            // File.Copy is synchronous, so it runs through Task.Run to let the await yield rather
            // than block the caller.
            await Task.Run(() => File.Copy(_userSettingsFileProvider.GetSourceUserSettingsFile(), _userSettingsFileProvider.GetTargetUserSettingsFile(), true));
            _eventAggregator.GetEvent<MigrationStepCompletedEvent>()
                            .Publish(new MigrationStepCompletedPayload { IsUserSettingStep = true });
        }
        else
        {
            _eventAggregator.GetEvent<MigrationStepCompletedEvent>()
                            .Publish(new MigrationStepCompletedPayload { IsUserSettingStep = true, ErrorMessage = Resources.LocalizedStrings.Instance[nameof(Resources.Strings.MsgMigratingUserSettingsFail)] });
        }
        // Completion is published whether the settings copy succeeded or failed, so subscribers
        // must check the step payload for ErrorMessage.
        _eventAggregator.GetEvent<MigrationCompletedEvent>().Publish(new MigrationCompletedPayload());
    }

    /// <summary>
    /// Each converter makes one destination object per source row and keeps the source Id, so ids
    /// stored in other tables still resolve after the copy. An empty list gives an empty result,
    /// which BulkInsertAsync reports as a step with a count of zero.
    /// </summary>
    private IEnumerable<Infrastructures.Migrations.Sqlite.Domain.ExtraServices.ExtraService> ParseFromExtraServices(List<Infrastructures.Access.Domain.ExtraServices.ExtraService> items)
    {
        var entities = new List<Infrastructures.Migrations.Sqlite.Domain.ExtraServices.ExtraService>();
        foreach (var item in items)
        {
            var entity = new Infrastructures.Migrations.Sqlite.Domain.ExtraServices.ExtraService
            {
                Id = item.Id,
                Name = item.Name,
                ServiceCode = item.ServiceCode
            };
            entities.Add(entity);
        }
        return entities;
    }

    /// <summary>
    /// Field-for-field copy of confirmation states, with the property names taken as they stand.
    /// </summary>
    private IEnumerable<Infrastructures.Migrations.Sqlite.Domain.ConfirmationStates.ConfirmationState> ParseFromConfirmationStates(List<Infrastructures.Access.Domain.ConfirmationStates.ConfirmationState> items)
    {
        var entities = new List<Infrastructures.Migrations.Sqlite.Domain.ConfirmationStates.ConfirmationState>();
        foreach (var item in items)
        {
            var entity = new Infrastructures.Migrations.Sqlite.Domain.ConfirmationStates.ConfirmationState
            {
                Id = item.Id,
                Code = item.Code,
                Name = item.Name,
                ReceipientName = item.ReceipientName,
                PostalOfficeName = item.PostalOfficeName
            };
            entities.Add(entity);
        }
        return entities;
    }

    /// <summary>
    /// Copies only the id and name of each country.
    /// </summary>
    private IEnumerable<Infrastructures.Migrations.Sqlite.Domain.DestinationCountries.DestinationCountry> ParseFromDestinationCountries(List<Infrastructures.Access.Domain.DestinationCountries.DestinationCountry> items)
    {
        var entities = new List<Infrastructures.Migrations.Sqlite.Domain.DestinationCountries.DestinationCountry>();
        foreach (var item in items)
        {
            var entity = new Infrastructures.Migrations.Sqlite.Domain.DestinationCountries.DestinationCountry
            {
                Id = item.Id,
                Name = item.Name,
            };
            entities.Add(entity);
        }
        return entities;
    }

    /// <summary>
    /// Copies only the id and name of each final destination type.
    /// </summary>
    private IEnumerable<Infrastructures.Migrations.Sqlite.Domain.FinalDestinationTypes.FinalDestinationType> ParseFromFinalDestinationTypes(List<Infrastructures.Access.Domain.FinalDestinationTypes.FinalDestinationType> items)
    {
        var entities = new List<Infrastructures.Migrations.Sqlite.Domain.FinalDestinationTypes.FinalDestinationType>();
        foreach (var item in items)
        {
            var entity = new Infrastructures.Migrations.Sqlite.Domain.FinalDestinationTypes.FinalDestinationType
            {
                Id = item.Id,
                Name = item.Name,
            };
            entities.Add(entity);
        }
        return entities;
    }

    /// <summary>
    /// Copies only the id and name of each charge type.
    /// </summary>
    private IEnumerable<Infrastructures.Migrations.Sqlite.Domain.ChargeTypes.ChargeType> ParseFromChargeTypes(List<Infrastructures.Access.Domain.ChargeTypes.ChargeType> items)
    {
        var entities = new List<Infrastructures.Migrations.Sqlite.Domain.ChargeTypes.ChargeType>();
        foreach (var item in items)
        {
            var entity = new Infrastructures.Migrations.Sqlite.Domain.ChargeTypes.ChargeType
            {
                Id = item.Id,
                Name = item.Name
            };
            entities.Add(entity);
        }
        return entities;
    }

    /// <summary>
    /// The account's Charge is rebuilt from the two source columns ChargeLow and ChargeHigh by
    /// AccessValueConverter.GetLong; every other field is copied unchanged.
    /// </summary>
    private IEnumerable<Infrastructures.Migrations.Sqlite.Domain.AccountInformations.AccountInformation> ParseFromAccountInformations(List<Infrastructures.Access.Domain.AccountInformations.AccountInformation> items)
    {
        var entities = new List<Infrastructures.Migrations.Sqlite.Domain.AccountInformations.AccountInformation>();
        foreach (var item in items)
        {
            var entity = new Infrastructures.Migrations.Sqlite.Domain.AccountInformations.AccountInformation
            {
                Id = item.Id,
                AccountNumber = item.AccountNumber,
                Name = item.Name,
                AccountLevel = item.AccountLevel,
                Active = item.Active,
                Lost = item.Lost,
                ChargeTypeId = item.ChargeTypeId,
                Charge = AccessValueConverter.GetLong(item.ChargeLow, item.ChargeHigh),
                SenderAddressId = item.SenderAddressId,
                ChargeIsRebate = item.ChargeIsRebate,
            };
            entities.Add(entity);
        }
        return entities;
    }

    /// <summary>
    /// Bindings keep both AccountId and AdvertId, so accounts and adverts must already be inserted
    /// when these rows arrive.
    /// </summary>
    private IEnumerable<Infrastructures.Migrations.Sqlite.Domain.AccountAdvertBindings.AccountAdvertBinding> ParseFromAccountAdvertBindings(List<Infrastructures.Access.Domain.AccountAdvertBindings.AccountAdvertBinding> items)
    {
        var entities = new List<Infrastructures.Migrations.Sqlite.Domain.AccountAdvertBindings.AccountAdvertBinding>();
        foreach (var item in items)
        {
            var entity = new Infrastructures.Migrations.Sqlite.Domain.AccountAdvertBindings.AccountAdvertBinding
            {
                Id = item.Id,
                AccountId = item.AccountId,
                AdvertId = item.AdvertId
            };
            entities.Add(entity);
        }
        return entities;
    }

    /// <summary>
    /// Advert rows include their Data and Bitmap values, so large adverts make this list heavy in
    /// memory.
    /// </summary>
    private IEnumerable<Infrastructures.Migrations.Sqlite.Domain.Adverts.Advert> ParseFromAdverts(List<Infrastructures.Access.Domain.Adverts.Advert> items)
    {
        var entities = new List<Infrastructures.Migrations.Sqlite.Domain.Adverts.Advert>();
        foreach (var item in items)
        {
            var entity = new Infrastructures.Migrations.Sqlite.Domain.Adverts.Advert
            {
                Id = item.Id,
                Description = item.Description,
                Width = item.Width,
                Height = item.Height,
                Hash = item.Hash,
                Deleted = item.Deleted,
                Data = item.Data,
                Bitmap = item.Bitmap,
            };
            entities.Add(entity);
        }
        return entities;
    }

    /// <summary>
    /// The input is the application domain TransactionHistory returned by the paging service, not
    /// the Access entity, and all of its fields are copied one to one, ids included.
    /// </summary>
    private IEnumerable<Infrastructures.Migrations.Sqlite.Domain.TransactionHistories.TransactionHistory> ParseFromTransactionHistories(List<Domain.TransactionHistories.TransactionHistory> items)
    {
        var entities = new List<Infrastructures.Migrations.Sqlite.Domain.TransactionHistories.TransactionHistory>();
        foreach (var item in items)
        {
            var entity = new Infrastructures.Migrations.Sqlite.Domain.TransactionHistories.TransactionHistory
            {
                Id = item.Id,
                ProductDisplayName = item.ProductDisplayName,
                Account1Id = item.Account1Id,
                Account2Id = item.Account2Id,
                Account3Id = item.Account3Id,
                BaseRate = item.BaseRate,
                TotalExtraServices = item.TotalExtraServices,
                HandlingCharge = item.HandlingCharge,
                TotalAccountCharge = item.TotalAccountCharge,
                TotalPostage = item.TotalPostage,
                ReferenceId = item.ReferenceId,
                Notes = item.Notes,
                MeterId = item.MeterId,
                AscendingReg = item.AscendingReg,
                PieceCount = item.PieceCount,
                IsVoid = item.IsVoid,
                MailingDate = item.MailingDate,
                TransactionTimestamp = item.TransactionTimestamp,
                Weight = item.Weight,
                Length = item.Length,
                Width = item.Width,
                Thickness = item.Thickness,
                FinalDestinationTypeId = item.FinalDestinationTypeId,
                DestinationCountryId = item.DestinationCountryId,
                DescendingReg = item.DescendingReg,
                Carrier = item.Carrier,
                ExtraServiceCount = item.ExtraServiceCount,
                AccountChargeIsRebate = item.AccountChargeIsRebate,
                HandlingChargeIsRebate = item.HandlingChargeIsRebate,
                RateCategory = item.RateCategory,
                UserName = item.UserName,
            };

            entities.Add(entity);
        }

        return entities;
    }

    /// <summary>
    /// Like the transaction history converter, this takes application domain rows from the paging
    /// service and keeps their ids and account links.
    /// </summary>
    private IEnumerable<Infrastructures.Migrations.Sqlite.Domain.ManuallyAccountingHistories.ManuallyAccountingHistory> ParseFromManuallyAccountingHistory(List<Domain.ManuallyAccountingHistories.ManuallyAccountingHistory> items)
    {
        var entities = new List<Infrastructures.Migrations.Sqlite.Domain.ManuallyAccountingHistories.ManuallyAccountingHistory>();
        foreach (var item in items)
        {
            var entity = new Infrastructures.Migrations.Sqlite.Domain.ManuallyAccountingHistories.ManuallyAccountingHistory
            {
                Id = item.Id,
                Description = item.Description,
                Account1Id = item.Account1Id,
                Account2Id = item.Account2Id,
                Account3Id = item.Account3Id,
                ReferenceId = item.ReferenceId,
                Notes = item.Notes,
                TotalAmount = item.TotalAmount,
                AccountingTimestamp = item.AccountingTimestamp,
                IsVoid = item.IsVoid,
                Carrier = item.Carrier
            };

            entities.Add(entity);
        }

        return entities;
    }

    /// <summary>
    /// No Id is set on these rows; they are identified only by TransactionId and ServiceId here.
    /// Charge and ItemValue are each rebuilt from a low/high column pair.
    /// </summary>
    private IEnumerable<Infrastructures.Migrations.Sqlite.Domain.TransactionExtraServices.TransactionExtraService> ParseFromTransactionExtraServices(List<Infrastructures.Access.Domain.TransactionExtraServices.TransactionExtraService> items)
    {
        var entities = new List<Infrastructures.Migrations.Sqlite.Domain.TransactionExtraServices.TransactionExtraService>();
        foreach (var item in items)
        {
            var entity = new Infrastructures.Migrations.Sqlite.Domain.TransactionExtraServices.TransactionExtraService
            {
                TransactionId = item.TransactionId,
                ServiceId = item.ServiceId,
                Charge = AccessValueConverter.GetLong(item.ChargeLow, item.ChargeHigh),
                ItemValue = AccessValueConverter.GetLong(item.ItemValueLow, item.ItemValueHigh),
            };

            entities.Add(entity);
        }

        return entities;
    }

    /// <summary>
    /// Pages are read from Access and upserted into SQLite one page at a time, then the extra
    /// services that belong to the migrated transactions are copied. The local counters are shared
    /// by the lambdas below through closure capture.
    /// </summary>
    private async Task MigrateTransactionHistoriesAsync(DateTime? transactionHistoryStartDateTime)
    {
        var pageSize = 0;
        var count = 0;
        var remaining = 0;
        var counter = 0;
        var currentRemaining = 0;
        var pages = 0;

        // Sets the totals and the page count by rounding up; for example, a count of 2500 with
        // pageSize 1000 gives 2500 / 1000 = 2 plus 1 for the remainder, so 3 pages. pageSize must
        // be set and positive first, since zero would throw DivideByZeroException, which the catch
        // below turns into a step error.
        var calculatePagination = (int determinedCount) =>
        {
            count = remaining = determinedCount;
            currentRemaining = counter = 0;
            pages = count / pageSize;
            if (count % pageSize != 0)
                pages++;
        };

        // Keeps the reported remaining count from going negative, because counter is advanced by
        // whole pages even when the last page is short.
        var calculateRemaining = () =>
        {
            return currentRemaining < 0 ? 0 : currentRemaining;
        };

        var entityName = typeof(TransactionHistory).Name;
        try
        {
            PublishMigrationProgress(Resources.LocalizedStrings.Instance[nameof(Resources.Strings.MsgReadingEntityCount), entityName], 0, 0, 0, 0, true);

            // With a start date, the count covers rows from that date up to the current time;
            // without one, it covers the whole table.
            count = transactionHistoryStartDateTime.HasValue
                          ? await _accessTransactionHistoryService.CountAsync(transactionHistoryStartDateTime, DateTime.Now)
                          : await _accessTransactionHistoryService.CountAsync();

            // Returning here also skips the transaction extra services below, since the return
            // leaves the whole method and not just the try block.
            if (count == 0)
            {
                PublishMigrationStepCompleted(entityName, count);
                return;
            }
            pageSize = _migrationServiceOptions.ReadableAccessDbTransactionHistoryPageSize;
            calculatePagination.Invoke(count);
            var currentPage = 0;

            while (currentPage < pages)
            {
                PublishMigrationProgress(Resources.LocalizedStrings.Instance[nameof(Resources.Strings.MsgReadingEntities), entityName], count, counter, remaining, currentRemaining);

                // Skip grows by pageSize each page: with pageSize 1000 the reads use Skip 0, 1000
                // and 2000, each with Take 1000.
                var pagedResult = transactionHistoryStartDateTime.HasValue
                                      ? await _accessTransactionHistoryService.GetAllAsync(new QueryDescriptor { Skip = currentPage * pageSize, Take = pageSize }, transactionHistoryStartDateTime, DateTime.Now)
                                      : await _accessTransactionHistoryService.GetAllAsync(new QueryDescriptor { Skip = currentPage * pageSize, Take = pageSize });

                // Unlike the reading message above, this one clamps the remaining count at zero
                // through calculateRemaining.
                PublishMigrationProgress(Resources.LocalizedStrings.Instance[nameof(Resources.Strings.MsgWritingEntities), entityName], count, counter, remaining, calculateRemaining());

                // BulkInsertOrUpdate is synchronous, so it runs through Task.Run, and because it
                // is an upsert, rows already in SQLite with the same key are updated rather than
                // duplicated.
                await Task.Run(() => _sqliteMigrationDbContext.BulkInsertOrUpdate(ParseFromTransactionHistories(pagedResult.Results.ToList())));

                // With count 2500 and pageSize 1000, counter goes 1000, 2000, 3000 and
                // currentRemaining goes 1500, 500, -500; the -500 is reported as 0 by
                // calculateRemaining.
                counter += pageSize;
                currentRemaining = remaining - counter;

                currentPage++;
            }

            PublishMigrationStepCompleted(entityName, count);
        }
        catch (Exception e)
        {
            // count is still zero here if CountAsync itself threw, so the failed step reports zero
            // rows.
            PublishMigrationStepCompleted(entityName, count, e.Message);
            _logger.LogError(e.Message);
        }

        // This runs after the catch, so it still executes when paging failed; any exception from
        // it propagates out to MigrateAsync.
        if (transactionHistoryStartDateTime.HasValue)
        {
            // The ids come from the SQLite table, so they include every history row present there,
            // not only the rows copied in this run.
            var transactionHistoryIds = (await _sqliteMigrationDbContext.GetEntities<Infrastructures.Migrations.Sqlite.Domain.TransactionHistories.TransactionHistory>().Select(th => th.Id).ToListAsync()).ToHashSet();
            // DefaultIfEmpty makes an empty table yield 0 for both bounds instead of throwing, so
            // only extra services with TransactionId 0 are read.
            var min = transactionHistoryIds.DefaultIfEmpty().Min();
            var max = transactionHistoryIds.DefaultIfEmpty().Max();
            // The min/max range narrows the Access query, and the HashSet filter below then keeps
            // exact matches; with ids {5, 9, 12}, rows 5 to 12 are read and only those for 5, 9
            // and 12 are inserted.
            var transactionExtraServices = await ReadSourceTableAsync<Infrastructures.Access.Domain.TransactionExtraServices.TransactionExtraService>(tes => tes.TransactionId >= min && tes.TransactionId <= max);
            await BulkInsertAsync(ParseFromTransactionExtraServices(transactionExtraServices.Where(tes => transactionHistoryIds.Contains(tes.TransactionId)).ToList()));
        }
        else
        {
            // Without a date filter, every transaction extra service in Access is copied.
            var transactionExtraServices = await ReadSourceTableAsync<Infrastructures.Access.Domain.TransactionExtraServices.TransactionExtraService>();
            await BulkInsertAsync(ParseFromTransactionExtraServices(transactionExtraServices));
        }
    }

    /// <summary>
    /// Follows the same paging pattern as the transaction history migration, using the same page
    /// size option and the same date window, but it has no dependent table to copy afterwards.
    /// </summary>
    private async Task MigrateManuallyAccountingHistoriesAsync(DateTime? transactionHistoryStartDateTime)
    {
        var pageSize = 0;
        var count = 0;
        var remaining = 0;
        var counter = 0;
        var currentRemaining = 0;
        var pages = 0;

        var calculatePagination = (int determinedCount) =>
        {
            count = remaining = determinedCount;
            currentRemaining = counter = 0;
            pages = count / pageSize;
            if (count % pageSize != 0)
                pages++;
        };

        var calculateRemaining = () =>
        {
            return currentRemaining < 0 ? 0 : currentRemaining;
        };

        var entityName = typeof(ManuallyAccountingHistory).Name;
        try
        {
            // The first progress event is indeterminate because the row count is not yet known.
            PublishMigrationProgress(Resources.LocalizedStrings.Instance[nameof(Resources.Strings.MsgReadingEntityCount), entityName], 0, 0, 0, 0, true);

            count = transactionHistoryStartDateTime.HasValue
                          ? await _accessManuallyAccountingHistoryService.CountAsync(transactionHistoryStartDateTime, DateTime.Now)
                          : await _accessManuallyAccountingHistoryService.CountAsync();

            // A zero count is reported as a completed step with no error, and no paging happens.
            if (count == 0)
            {
                PublishMigrationStepCompleted(entityName, count);
                return;
            }
            // This reuses the transaction history page size option for manual accounting rows.
            pageSize = _migrationServiceOptions.ReadableAccessDbTransactionHistoryPageSize;
            calculatePagination.Invoke(count);
            var currentPage = 0;

            while (currentPage < pages)
            {
                PublishMigrationProgress(Resources.LocalizedStrings.Instance[nameof(Resources.Strings.MsgReadingEntities), entityName], count, counter, remaining, currentRemaining);

                var pagedResult = transactionHistoryStartDateTime.HasValue
                                      ? await _accessManuallyAccountingHistoryService.GetAllAsync(new QueryDescriptor { Skip = currentPage * pageSize, Take = pageSize }, transactionHistoryStartDateTime, DateTime.Now)
                                      : await _accessManuallyAccountingHistoryService.GetAllAsync(new QueryDescriptor { Skip = currentPage * pageSize, Take = pageSize });

                PublishMigrationProgress(Resources.LocalizedStrings.Instance[nameof(Resources.Strings.MsgWritingEntities), entityName], count, counter, remaining, calculateRemaining());

                // The synchronous bulk upsert runs through Task.Run, one page at a time, so at
                // most one page of converted rows is held in memory.
                await Task.Run(() => _sqliteMigrationDbContext.BulkInsertOrUpdate(ParseFromManuallyAccountingHistory(pagedResult.Results.ToList())));

                counter += pageSize;
                currentRemaining = remaining - counter;

                currentPage++;
            }

            PublishMigrationStepCompleted(entityName, count);
        }
        catch (Exception e)
        {
            // The error is both sent in the step payload and logged, and nothing is rethrown, so
            // MigrateAsync carries on with the account cleanup.
            PublishMigrationStepCompleted(entityName, count, e.Message);
            _logger.LogError(e.Message);
        }
    }

    /// <summary>
    /// A null errorMessage marks the step as successful for subscribers; every failure path passes
    /// an exception message.
    /// </summary>
    private void PublishMigrationStepCompleted(string name, int count, string? errorMessage = null)
    {
        _eventAggregator.GetEvent<MigrationStepCompletedEvent>()
                        .Publish(new MigrationStepCompletedPayload
                        {
                            Name = name,
                            Count = count,
                            ErrorMessage = errorMessage,
                        });
    }

    /// <summary>
    /// Percentage is a fraction from 0 to 1, not a value out of 100; for example, counter 1000 of
    /// count 2500 gives 0.4. A count of zero leaves it at 0 instead of dividing by zero, and the
    /// payload's Remaining comes from currentRemain.
    /// </summary>
    private void PublishMigrationProgress(string message, int count, int counter, int remaining, int currentRemain, bool isIndeterminateProgress = false)
    {
        var percentage = default(decimal);
        if (count != 0)
        {
            percentage = ((decimal)counter / count);
        }

        _eventAggregator.GetEvent<MigrationProgressEvent>()
                        .Publish(new MigrationProgressPayload
                        {
                            Message = message,
                            Count = count,
                            Remaining = currentRemain,
                            Percentage = percentage,
                            IsProgressIndeterminate = isIndeterminateProgress,
                        });
    }

    #region Entity Services

    /// <summary>
    /// ExecuteDeleteAsync issues a single set-based delete in the database without loading or
    /// tracking the rows, so entities the context already tracks are not marked as deleted.
    /// </summary>
    private async Task DeleteDestinationTableAsync<TEntity>()
        where TEntity : Common.Entities.EntityBase
    {
        PublishMigrationProgress(Resources.LocalizedStrings.Instance[nameof(Resources.Strings.MsgDeletingEntities), typeof(TEntity).Name], 0, 0, 0, 0, true);

        await _sqliteMigrationDbContext.GetEntities<TEntity>().ExecuteDeleteAsync();

        // The fixed 500 ms pause is added after every table that is cleared.
        await Task.Delay(500);
    }

    /// <summary>
    /// An optional predicate is added to the query, so it is applied in the source database, and
    /// the full result is then loaded into a list.
    /// </summary>
    private async Task<List<TEntity>> ReadSourceTableAsync<TEntity>(System.Linq.Expressions.Expression<Func<TEntity, bool>>? predicate = null)
        where TEntity : Common.Entities.EntityBase
    {
        PublishMigrationProgress(Resources.LocalizedStrings.Instance[nameof(Resources.Strings.MsgReadingEntities), typeof(TEntity).Name], 0, 0, 0, 0, true);

        var query = _accessDbContext.GetEntities<TEntity>().AsQueryable();

        if (predicate != null)
        {
            query = query.Where(predicate);
        }

        var entities = await query.ToListAsync();

        // The fixed 500 ms pause is added after every table that is read.
        await Task.Delay(500);

        return entities;
    }

    /// <summary>
    /// entities is enumerated twice, once by Count and once by the bulk upsert; the converters pass
    /// Lists, so the conversion is not repeated.
    /// </summary>
    private async Task BulkInsertAsync<TEntity>(IEnumerable<TEntity> entities)
        where TEntity : Common.Entities.EntityBase
    {
        var count = 0;

        try
        {
            // count is assigned inside the try so that a failing enumeration is reported with a
            // count of zero.
            count = entities.Count();

            if (count == 0)
            {
                PublishMigrationStepCompleted(typeof(TEntity).Name, count);
                return;
            }

            // Progress is reported at 0 of count before the write and at count of count after it,
            // so the bar jumps from 0 to 1 for each table.
            PublishMigrationProgress(Resources.LocalizedStrings.Instance[nameof(Resources.Strings.MsgWritingEntities), typeof(TEntity).Name], count, 0, 0, 0, false);

            // The upsert updates rows whose keys already exist, so running it again without
            // clearing the tables does not fail on duplicate keys.
            await _sqliteMigrationUnitOfWork.BulkInsertOrUpdateAsync(entities);

            await Task.Delay(1000);

            PublishMigrationProgress(Resources.LocalizedStrings.Instance[nameof(Resources.Strings.MsgWritingEntities), typeof(TEntity).Name], count, count, 0, 0, false);

            PublishMigrationStepCompleted(typeof(TEntity).Name, count);
        }
        catch (Exception e)
        {
            // The error goes only into the step payload; it is neither logged nor rethrown, so the
            // next table is still written.
            PublishMigrationStepCompleted(typeof(TEntity).Name, count, e.Message);
        }
    }

    #endregion
}
