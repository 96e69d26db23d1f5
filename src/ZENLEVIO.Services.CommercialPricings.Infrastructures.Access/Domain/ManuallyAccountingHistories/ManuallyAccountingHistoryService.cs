/*
 * Reads manual accounting history rows through the Access database context and returns them as
 * domain objects, either counted or paged. Each public method runs its query in Task.Run, whose
 * token only stops work that has not yet started. A paged read finds the lowest and highest Id on
 * the requested page, loads the rows between them, converts them with
 * ParseFromManuallyAccountingHistories and, when asked, calls the matching CountAsync for the
 * total and page count.
 */
using ZENLEVIO.Services.CommercialPricings.Application.Domain.ManuallyAccountingHistories;
using ZENLEVIO.Services.CommercialPricings.Domain.ManuallyAccountingHistories;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Database;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.SeedWork;
using ZENLEVIO.Services.Common;
using ZENLEVIO.Services.Common.Queries.Descriptors;
using Microsoft.Extensions.Configuration;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.ManuallyAccountingHistories;

public class ManuallyAccountingHistoryService : IAccessManuallyAccountingHistoryService, IManuallyAccountingHistoryService
{
	private readonly AccessDbContext _context;

	private readonly QueryDescriptorOptions _queryOptions;

	public ManuallyAccountingHistoryService(AccessDbContext context, IConfiguration configuration)
	{
		_context = context;
		// Supplies TopDefault, the page size used when a query gives no Take.
		_queryOptions = new QueryDescriptorOptions(configuration);
	}

	public async Task<int> CountAsync(CancellationToken cancellationToken = default(CancellationToken))
	{
		// Counts every row with no date filter; the undated GetAllAsync uses this as its total.
		return await Task.Run(() => _context.GetEntities<ManuallyAccountingHistory>().Count(), cancellationToken);
	}

	public async Task<int> CountAsync(DateTime? startDate, DateTime? endDate, CancellationToken cancellationToken = default(CancellationToken))
	{
		return await Task.Run(delegate
		{
			// Missing bounds default to local time, two years before now and now; both comparisons
			// below are inclusive.
			DateTime start = startDate ?? DateTime.Now.AddYears(-2);
			DateTime end = endDate ?? DateTime.Now;
			return _context.GetEntities<ManuallyAccountingHistory>().Where((ManuallyAccountingHistory th) => th.AccountingTimestamp >= start).Where((ManuallyAccountingHistory th) => th.AccountingTimestamp <= end)
				.Count();
		}, cancellationToken);
	}

	public async Task<IPagedResult<ZENLEVIO.Services.CommercialPricings.Domain.ManuallyAccountingHistories.ManuallyAccountingHistory>> GetAllAsync(QueryDescriptor query, CancellationToken cancellationToken = default(CancellationToken))
	{
		return await Task.Run(async delegate
		{
			PagedResult<ZENLEVIO.Services.CommercialPricings.Domain.ManuallyAccountingHistories.ManuallyAccountingHistory> pagedResult = new PagedResult<ZENLEVIO.Services.CommercialPricings.Domain.ManuallyAccountingHistories.ManuallyAccountingHistory>();
			int skip = query.Skip ?? 0;
			int top = query.Take ?? _queryOptions.TopDefault;
			// The page's Ids in ascending order; this query is not run by itself but is composed
			// into the two bound queries below.
			IQueryable<long> source = _context.GetEntities<ManuallyAccountingHistory>().OrderBy((ManuallyAccountingHistory x) => x.Id).Skip(skip)
				.Take(top)
				.Select((ManuallyAccountingHistory x) => x.Id);
			// Each bound is its own database query; on an empty page both come back as 0, so the
			// range below matches only Id 0.
			long maxIdResultingValue = source.OrderByDescending((long x) => x).FirstOrDefault();
			long minIdResultingValue = source.OrderBy((long x) => x).FirstOrDefault();

            // The page is a contiguous run of ascending Ids, so the range holds exactly its rows:
            // skip 20 and top 10 over Ids 1 to 100 gives 21 to 30.
            List <ManuallyAccountingHistory> res = _context.GetEntities<ManuallyAccountingHistory>().Where((ManuallyAccountingHistory x) => x.Id >= minIdResultingValue && x.Id <= maxIdResultingValue).ToList();

            pagedResult.Results = ParseFromManuallyAccountingHistories(res);
			if (query.Count)
			{
				// Computed only when requested, and over all rows rather than just this page.
				pagedResult.Count = await CountAsync(cancellationToken);
				// Pages rounds up: a count of 45 with top 20 gives 2, plus 1 for the remainder of
				// 5, so 3; top must be non-zero here.
				pagedResult.Pages = pagedResult.Count / top;
				if (pagedResult.Count % top != 0)
				{
					pagedResult.Pages++;
				}
			}
			return pagedResult;
		}, cancellationToken);
	}

	public async Task<IPagedResult<ZENLEVIO.Services.CommercialPricings.Domain.ManuallyAccountingHistories.ManuallyAccountingHistory>> GetAllAsync(QueryDescriptor query, DateTime? startDate, DateTime? endDate, CancellationToken cancellationToken = default(CancellationToken))
	{
		return await Task.Run(async delegate
		{
			PagedResult<ZENLEVIO.Services.CommercialPricings.Domain.ManuallyAccountingHistories.ManuallyAccountingHistory> pagedResult = new PagedResult<ZENLEVIO.Services.CommercialPricings.Domain.ManuallyAccountingHistories.ManuallyAccountingHistory>();
			int skip = query.Skip ?? 0;
			int top = query.Take ?? _queryOptions.TopDefault;
			// Resolved once, so the page and the count below use the same window.
			DateTime start = startDate ?? DateTime.Now.AddYears(-2);
			DateTime end = endDate ?? DateTime.Now;
			IQueryable<long> source = _context.GetEntities<ManuallyAccountingHistory>().Where((ManuallyAccountingHistory th) => th.AccountingTimestamp >= start && th.AccountingTimestamp <= end).OrderBy((ManuallyAccountingHistory x) => x.Id)
				.Skip(skip)
				.Take(top)
				.Select((ManuallyAccountingHistory x) => x.Id);
			long maxIdResultingValue = source.OrderByDescending((long x) => x).FirstOrDefault();
			long minIdResultingValue = source.OrderBy((long x) => x).FirstOrDefault();

            // The date filter is repeated because rows outside the window can have Ids between the
            // two bounds.
            List<ManuallyAccountingHistory> res = _context.GetEntities<ManuallyAccountingHistory>().Where((ManuallyAccountingHistory th) => th.AccountingTimestamp >= start && th.AccountingTimestamp <= end).Where((ManuallyAccountingHistory x) => x.Id >= minIdResultingValue && x.Id <= maxIdResultingValue).ToList();

			pagedResult.Results = ParseFromManuallyAccountingHistories(res);
			if (query.Count)
			{
				// Passes the resolved bounds rather than the nullable arguments, so the count
				// covers exactly the page's window.
				pagedResult.Count = await CountAsync(start, end, cancellationToken);
				pagedResult.Pages = pagedResult.Count / top;
				if (pagedResult.Count % top != 0)
				{
					pagedResult.Pages++;
				}
			}
			return pagedResult;
		}, cancellationToken);
	}

	/// <summary>
	/// Copies each row field by field into a new domain object, keeping list order; an empty list
	/// gives an empty result.
	/// </summary>
	private IEnumerable<ZENLEVIO.Services.CommercialPricings.Domain.ManuallyAccountingHistories.ManuallyAccountingHistory> ParseFromManuallyAccountingHistories(List<ManuallyAccountingHistory> items)
	{
		ZENLEVIO.Services.CommercialPricings.Domain.ManuallyAccountingHistories.ManuallyAccountingHistory th = null;
		List<ZENLEVIO.Services.CommercialPricings.Domain.ManuallyAccountingHistories.ManuallyAccountingHistory> list = new List<ZENLEVIO.Services.CommercialPricings.Domain.ManuallyAccountingHistories.ManuallyAccountingHistory>();
		foreach (ManuallyAccountingHistory item in items)
        {
			th = new ZENLEVIO.Services.CommercialPricings.Domain.ManuallyAccountingHistories.ManuallyAccountingHistory();
			th.Id = item.Id;
			th.Description = item.Description;
			th.Account1Id = item.Account1Id;
			th.Account2Id = item.Account2Id;
			th.Account3Id = item.Account3Id;
			th.ReferenceId = item.ReferenceId;
			th.Notes = item.Notes;
			// The amount is stored as separate low and high columns and rebuilt into one long
			// here.
			th.TotalAmount = AccessValueConverter.GetLong(item.TotalAmountLow, item.TotalAmountHigh);
			th.AccountingTimestamp = item.AccountingTimestamp;
			th.IsVoid = item.IsVoid;
			th.Carrier = item.Carrier;
			list.Add(th);
		}
		return list;
	}
}
