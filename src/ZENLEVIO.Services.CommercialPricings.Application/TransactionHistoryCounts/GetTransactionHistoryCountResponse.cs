/*
 * Count response carrying a plain int; HasError depends only on Error being non-whitespace, and
 * ResultingValue defaults to 0.
 */
using ZENLEVIO.Services.CommercialPricings.Application.SeedWork;

namespace ZENLEVIO.Services.CommercialPricings.Application.TransactionHistoryCounts;

public class GetTransactionHistoryCountResponse : IResponse<int>
{
	public string Error { get; set; }
	public bool HasError => !string.IsNullOrWhiteSpace(Error);
	public int ResultingValue { get; set; }
}
