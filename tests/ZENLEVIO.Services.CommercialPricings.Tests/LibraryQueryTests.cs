/*
 * Tests the MediatR queries that count and page accounts and transactions in either store, chosen
 * by DbContextType. The constructor creates the Access fixture and a small SQLite seed, then
 * builds a service provider over both, so each test sends queries through the mediator and
 * compares the two stores. Date-range queries are expected to succeed only against Access. The
 * last test checks how AccessValueConverter joins two 32-bit halves into one long.
 */
using MediatR;
using Microsoft.Extensions.DependencyInjection;
using ZENLEVIO.Services.CommercialPricings.Application.AccountInformationCounts.GetAccountInformationCount;
using ZENLEVIO.Services.CommercialPricings.Application.SeedWork;
using ZENLEVIO.Services.CommercialPricings.Application.TransactionHistories.GetTransactionHistories;
using ZENLEVIO.Services.CommercialPricings.Application.TransactionHistories.GetTransactionHistoriesByDateRange;
using ZENLEVIO.Services.CommercialPricings.Application.TransactionHistoryCounts.GetTransactionHistoryCount;
using ZENLEVIO.Services.CommercialPricings.Application.TransactionHistoryCounts.GetTransactionHistoryCountByDateRange;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.SeedWork;
using ZENLEVIO.Services.Common.Queries.Descriptors.Builders;
using Access = ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain;
using Sqlite = ZENLEVIO.Services.CommercialPricings.Infrastructures.Migrations.Sqlite.Domain;

namespace ZENLEVIO.Services.CommercialPricings.Tests;

public class LibraryQueryTests : IDisposable
{
    /// <summary>
    /// xUnit creates one instance per test, so every test gets fresh databases, and Dispose
    /// releases them.
    /// </summary>
    private readonly TestDatabases _databases = new();
    private readonly ServiceProvider _services;
    private readonly IMediator _mediator;

    public LibraryQueryTests()
    {
        _databases.CreateAccess();
        // SQLite gets one account and three transactions with BaseRate 1 to 3, plus the charge
        // type, country and final destination type their foreign keys need.
        _databases.CreateSqlite(context =>
        {
            context.Add(new Domain.ChargeTypes.ChargeType { Id = 1 });
            context.Add(new Domain.DestinationCountries.DestinationCountry { Id = 1 });
            context.Add(new Domain.FinalDestinationTypes.FinalDestinationType { Id = 1 });
            context.Add(new Domain.AccountInformations.AccountInformation { Id = 1, ChargeTypeId = 1 });
            for (var id = 1; id <= 3; id++)
                context.Add(new Domain.TransactionHistories.TransactionHistory { Id = id, Account1Id = 1, DestinationCountryId = 1, FinalDestinationTypeId = 1, BaseRate = id });
        });
        // The mediator comes from the provider built over both databases. Dispose releases that
        // provider before the databases.
        _services = _databases.BuildProgramServices();
        _mediator = _services.GetRequiredService<IMediator>();
    }

    public void Dispose()
    {
        _services.Dispose();
        _databases.Dispose();
    }

    [Fact]
    public async Task AccountInformationCount_IsReadFromBothDatabases()
    {
        var sqlite = await _mediator.Send(new GetAccountInformationCountQuery(DbContextType.Sqlite));
        var access = await _mediator.Send(new GetAccountInformationCountQuery(DbContextType.Access));

        // One seeded SQLite account against the two accounts the Access fixture is expected to
        // hold.
        Assert.Equal(1, sqlite.ResultingValue.Count);
        Assert.Equal(2, access.ResultingValue.Count);
    }

    [Fact]
    public async Task TransactionHistoryCount_IsReadFromBothDatabases()
    {
        // Three seeded SQLite transactions against five in the Access fixture.
        Assert.Equal(3, (await _mediator.Send(new GetTransactionHistoryCountQuery(DbContextType.Sqlite))).ResultingValue);
        Assert.Equal(5, (await _mediator.Send(new GetTransactionHistoryCountQuery(DbContextType.Access))).ResultingValue);
    }

    [Fact]
    public async Task TransactionHistories_ArePagedWithCountAndPages()
    {
        // Skip 4 and top 2 over five rows leave only row 5, and the expected page count is ceil(5
        // / 2) = 3.
        var lastPage = new QueryDescriptorBuilder().Skip(4).Top(2).Count().Build();
        var access = await _mediator.Send(new GetTransactionHistoriesQuery(DbContextType.Access, lastPage));

        var page = Assert.Single(access.ResultingValue.Results);
        Assert.Equal(5, page.Id);
        // High 1 and low 5 give (1L << 32) + 5 = 4294967301. DescendingReg equals 2 × 2^32, a high
        // half of 2 with a low half of 0.
        Assert.Equal((1L << 32) + 5, page.BaseRate);
        Assert.Equal(7, page.TotalPostage);
        Assert.Equal(2L << 32, page.DescendingReg);
        Assert.Equal((5, 3), (access.ResultingValue.Count, access.ResultingValue.Pages));

        // Skip 1 and top 2 over three rows yield ids 2 and 3, with ceil(3 / 2) = 2 pages.
        var sqlite = await _mediator.Send(new GetTransactionHistoriesQuery(DbContextType.Sqlite, new QueryDescriptorBuilder().Skip(1).Top(2).Count().Build()));

        Assert.Equal([2L, 3L], sqlite.ResultingValue.Results.Select(th => th.Id));
        Assert.Equal((3, 2), (sqlite.ResultingValue.Count, sqlite.ResultingValue.Pages));
    }

    [Fact]
    public async Task TransactionHistoriesByDateRange_AreReadFromAccessOnly()
    {
        using (var context = _databases.CreateAccessContext())
        {
            // With transaction 4 moved to Old, only ids 3 and 5 are expected to fall after a
            // StartDate of Recent minus one day.
            context.Set<Access.TransactionHistories.TransactionHistory>().Single(e => e.Id == 4).TransactionTimestamp = TestDatabases.Old;
            context.SaveChanges();
        }

        var descriptor = new QueryDescriptorBuilder().Top(10).Count().Build();
        var access = await _mediator.Send(new GetTransactionHistoriesByDateRangeQuery(DbContextType.Access, descriptor) { StartDate = TestDatabases.Recent.AddDays(-1) });
        var sqlite = await _mediator.Send(new GetTransactionHistoriesByDateRangeQuery(DbContextType.Sqlite, descriptor));

        Assert.Equal([3L, 5L], access.ResultingValue.Results.Select(th => th.Id));
        Assert.Equal((2, 1), (access.ResultingValue.Count, access.ResultingValue.Pages));
        // The SQLite variant is expected to return a result with HasError rather than throw.
        Assert.True(sqlite.HasError);
    }

    [Fact]
    public async Task TransactionHistoryCountByDateRange_IsReadFromAccessOnly()
    {
        // Without the edit made in the previous test, two Access transactions are expected within
        // a day either side of Old.
        var access = await _mediator.Send(new GetTransactionHistoryCountByDateRangeQuery(DbContextType.Access) { StartDate = TestDatabases.Old.AddDays(-1), EndDate = TestDatabases.Old.AddDays(1) });
        var sqlite = await _mediator.Send(new GetTransactionHistoryCountByDateRangeQuery(DbContextType.Sqlite));

        Assert.Equal(2, access.ResultingValue);
        Assert.True(sqlite.HasError);
    }

    [Fact]
    public void AccessValueConverter_JoinsHalvesAndKeepsMissingOnes()
    {
        // The first argument is the low half and the second the high half: (3L << 32) | 4 =
        // 12884901892. A missing high half acts as 0, while a missing low half makes the whole
        // result null.
        Assert.Equal((3L << 32) | 4, AccessValueConverter.GetLong((uint?)4, 3));
        Assert.Equal(4L, AccessValueConverter.GetLong((uint?)4, null));
        Assert.Null(AccessValueConverter.GetLong(null, (uint?)3));
    }
}
