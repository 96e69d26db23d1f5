namespace ZENLEVIO.Services.CommercialPricings.Domain.ManuallyAccountingHistories;

public interface IManuallyAccountingHistoryService
{
    Task<int> CountAsync(CancellationToken cancellationToken = default);
}
