/*
 * Paged transaction-history response shared by the plain and date-range handlers. HasError is true
 * only for non-whitespace Error, and ResultingValue is the concrete PagedResult those handlers
 * build.
 */
using ZENLEVIO.Services.CommercialPricings.Application.SeedWork;
using ZENLEVIO.Services.CommercialPricings.Domain.TransactionHistories;
using ZENLEVIO.Services.Common;

namespace ZENLEVIO.Services.CommercialPricings.Application.TransactionHistories;

public class GetTransactionHistoriesResponse : IResponse<PagedResult<TransactionHistory>>
{
	public string Error { get; set; }
	public bool HasError => !string.IsNullOrWhiteSpace(Error);
	public PagedResult<TransactionHistory> ResultingValue { get; set; }
}
