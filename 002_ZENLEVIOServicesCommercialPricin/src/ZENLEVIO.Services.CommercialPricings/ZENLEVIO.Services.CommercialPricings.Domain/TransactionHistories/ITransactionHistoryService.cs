namespace ZENLEVIO.Services.CommercialPricings.Domain.TransactionHistories;
public interface ITransactionHistoryService
{
    Task<int> CountAsync(CancellationToken cancellationToken = default);
}
