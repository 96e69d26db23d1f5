/*
 * Reads transaction history rows from the Access context and returns them as domain objects,
 * either as a count or as a page. Each query runs synchronously inside Task.Run, so the token only
 * prevents the work from starting if it is already cancelled. Paging first finds the smallest and
 * largest Id of the requested page, reloads the rows between those Ids, converts them through
 * ParseFromTransactionHistorys and, when asked, adds a total count and page count. The
 * date-bounded overloads default to the last two years up to now.
 */
using ZENLEVIO.Services.CommercialPricings.Application.Domain.TransactionHistories;
using ZENLEVIO.Services.CommercialPricings.Domain.TransactionHistories;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Database;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.SeedWork;
using ZENLEVIO.Services.Common;
using ZENLEVIO.Services.Common.Queries.Descriptors;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.TransactionHistories;

public class TransactionHistoryService : IAccessTransactionHistoryService
{
    private readonly AccessDbContext _context;
    /// <summary>
    /// Holds the default page size, TopDefault, read from configuration when the service is built.
    /// </summary>
    private readonly QueryDescriptorOptions _queryOptions;

    public TransactionHistoryService(AccessDbContext context, IConfiguration configuration)
    {
        _context = context;
        _queryOptions = new QueryDescriptorOptions(configuration);
    }

    public async Task<int> CountAsync(CancellationToken cancellationToken = default(CancellationToken))
    {
        return await Task.Run(() =>
        {
            // Counts every row with no date filter; GetAllAsync without dates uses this for its
            // total.
            return _context.GetEntities<TransactionHistory>().Count();
        }, cancellationToken);
    }

    public async Task<int> CountAsync(DateTime? startDate, DateTime? endDate, CancellationToken cancellationToken = default(CancellationToken))
    {
        return await Task.Run(() =>
        {
            // A missing start defaults to two years before the current local time and a missing
            // end to now; both bounds are inclusive.
            var start = startDate ?? DateTime.Now.AddYears(-2);
            var end = endDate ?? DateTime.Now;

            return _context.GetEntities<TransactionHistory>()
                .Where(th => th.TransactionTimestamp >= start)
                .Where(th => th.TransactionTimestamp <= end)
                .Count();
        }, cancellationToken);
    }

    public async Task<IPagedResult<ZENLEVIO.Services.CommercialPricings.Domain.TransactionHistories.TransactionHistory>> GetAllAsync(
        QueryDescriptor query, CancellationToken cancellationToken = default(CancellationToken))
    {
        return await Task.Run(async () =>
        {
            var pagedResult = new PagedResult<ZENLEVIO.Services.CommercialPricings.Domain.TransactionHistories.TransactionHistory>();

            // A missing Skip starts at the first row and a missing Take uses the configured
            // TopDefault.
            var skip = query.Skip ?? 0;
            var top = query.Take ?? _queryOptions.TopDefault;

            // Ordering by Id before Skip and Take makes the page a run of consecutive Ids in sort
            // order, which the Id range below relies on.
            var transactionHistories = _context.GetEntities<TransactionHistory>()
                .OrderBy(x => x.Id)
                .Skip(skip)
                .Take(top);

            var transactionHistoryIds = transactionHistories.Select(x => x.Id);

            // These are still query definitions; each FirstOrDefault sends its own query for the
            // page's largest or smallest Id. On an empty page both fall to the default of the Id
            // type.
            var maxIdResultingValue = transactionHistoryIds.OrderByDescending(x => x).FirstOrDefault();
            var minIdResultingValue = transactionHistoryIds.OrderBy(x => x).FirstOrDefault();

            // Every row with an Id between the two bounds is loaded; since the page is a
            // contiguous run in Id order, that is the same set of rows. For example, Skip 20 and
            // Take 10 over Ids 1 to 100 gives bounds 21 and 30.
            var transactionHistoryResulting = _context.GetEntities<TransactionHistory>()
                .Where(x => x.Id >= minIdResultingValue && x.Id <= maxIdResultingValue).ToList();

            pagedResult.Results = ParseFromTransactionHistorys(transactionHistoryResulting);

            if (query.Count)
            {
                pagedResult.Count = await CountAsync(cancellationToken);
                // Pages rounds up: a Count of 45 with top 20 gives 45 / 20 = 2, and the remainder
                // 5 adds a third page.
                pagedResult.Pages = pagedResult.Count / top;
                if (pagedResult.Count % top != 0)
                    pagedResult.Pages++;
            }

            return pagedResult;
        }, cancellationToken);
    }

    public async Task<IPagedResult<CommercialPricings.Domain.TransactionHistories.TransactionHistory>> GetAllAsync(QueryDescriptor query, DateTime? startDate, DateTime? endDate, CancellationToken cancellationToken = default(CancellationToken))
    {
        return await Task.Run(async () =>
        {
            var pagedResult = new PagedResult<ZENLEVIO.Services.CommercialPricings.Domain.TransactionHistories.TransactionHistory>();

            var skip = query.Skip ?? 0;
            var top = query.Take ?? _queryOptions.TopDefault;
            var start = startDate ?? DateTime.Now.AddYears(-2);
            var end = endDate ?? DateTime.Now;

            // The date filter comes before ordering, so Skip and Take count only rows inside the
            // window.
            var transactionHistories = _context.GetEntities<TransactionHistory>()
                .Where(th => th.TransactionTimestamp >= start)
                .Where(th => th.TransactionTimestamp <= end)
                .OrderBy(x => x.Id)
                .Skip(skip)
                .Take(top);

            var transactionHistoryIds = transactionHistories.Select(x => x.Id);

            var maxIdResultingValue = transactionHistoryIds.OrderByDescending(x => x).FirstOrDefault();
            var minIdResultingValue = transactionHistoryIds.OrderBy(x => x).FirstOrDefault();

            // The date filter is applied again here, so rows between the bounds that fall outside
            // the window are left out and the loaded set matches the page.
            var transactionHistoryResulting = _context.GetEntities<TransactionHistory>()
                .Where(th => th.TransactionTimestamp >= start)
                .Where(th => th.TransactionTimestamp <= end)
                .Where(x => x.Id >= minIdResultingValue && x.Id <= maxIdResultingValue).ToList();

            pagedResult.Results = ParseFromTransactionHistorys(transactionHistoryResulting);

            if (query.Count)
            {
                // The total uses the resolved start and end, so it counts the same window as the
                // page.
                pagedResult.Count = await CountAsync(start, end, cancellationToken);
                pagedResult.Pages = pagedResult.Count / top;
                if (pagedResult.Count % top != 0)
                    pagedResult.Pages++;
            }

            return pagedResult;
        }, cancellationToken);
    }

    /// <summary>
    /// Copies each entity into a new domain TransactionHistory field by field, keeping input order;
    /// the five amounts and two registers are rebuilt from their high and low uint columns with
    /// AccessValueConverter. Navigation properties are not copied.
    /// </summary>
    private IEnumerable<ZENLEVIO.Services.CommercialPricings.Domain.TransactionHistories.TransactionHistory> ParseFromTransactionHistorys(List<TransactionHistory> items)
    {
        ZENLEVIO.Services.CommercialPricings.Domain.TransactionHistories.TransactionHistory? transactionHistory = null;

        var transactionHistorys = new List<ZENLEVIO.Services.CommercialPricings.Domain.TransactionHistories.TransactionHistory>();

        foreach (var item in items)
        {
            transactionHistory = new ZENLEVIO.Services.CommercialPricings.Domain.TransactionHistories.TransactionHistory();

            transactionHistory.Id = item.Id;
            transactionHistory.ProductDisplayName = item.ProductDisplayName;
            transactionHistory.Account1Id = item.Account1Id;
            transactionHistory.Account2Id = item.Account2Id;
            transactionHistory.Account3Id = item.Account3Id;
            // Both arguments are uint, so the non-nullable overload runs and the result is the
            // full 64-bit value.
            transactionHistory.BaseRate = AccessValueConverter.GetLong(item.BaseRateLow, item.BaseRateHigh);
            transactionHistory.TotalExtraServices =
                AccessValueConverter.GetLong(item.TotalExtraServicesLow, item.TotalExtraServicesHigh);
            transactionHistory.HandlingCharge =
                AccessValueConverter.GetLong(item.HandlingChargeLow, item.HandlingChargeHigh);
            transactionHistory.TotalAccountCharge =
                AccessValueConverter.GetLong(item.TotalAccountChargeLow, item.TotalAccountChargeHigh);
            transactionHistory.TotalPostage = AccessValueConverter.GetLong(item.TotalPostageLow, item.TotalPostageHigh);
            transactionHistory.ReferenceId = item.ReferenceId;
            transactionHistory.Notes = item.Notes;
            transactionHistory.MeterId = item.MeterId;
            transactionHistory.AscendingReg = AccessValueConverter.GetLong(item.AscendingRegLow, item.AscendingRegHigh);
            transactionHistory.PieceCount = item.PieceCount;
            transactionHistory.IsVoid = item.IsVoid;
            transactionHistory.MailingDate = item.MailingDate;
            transactionHistory.TransactionTimestamp = item.TransactionTimestamp;
            transactionHistory.Weight = item.Weight;
            transactionHistory.Length = item.Length;
            transactionHistory.Width = item.Width;
            transactionHistory.Thickness = item.Thickness;
            transactionHistory.FinalDestinationTypeId = item.FinalDestinationTypeId;
            transactionHistory.DestinationCountryId = item.DestinationCountryId;
            transactionHistory.DescendingReg = AccessValueConverter.GetLong(item.DescendingRegLow, item.DescendingRegHigh);
            transactionHistory.Carrier = item.Carrier;
            transactionHistory.ExtraServiceCount = item.ExtraServiceCount;
            transactionHistory.AccountChargeIsRebate = item.AccountChargeIsRebate;
            transactionHistory.HandlingChargeIsRebate = item.HandlingChargeIsRebate;
            transactionHistory.RateCategory = item.RateCategory;
            transactionHistory.UserName = item.UserName;

            transactionHistorys.Add(transactionHistory);
        }

        return transactionHistorys;
    }
}
