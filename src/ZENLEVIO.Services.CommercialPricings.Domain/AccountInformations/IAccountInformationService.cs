/*
 * Contract for counting account information records, with optional cancellation.
 */
namespace ZENLEVIO.Services.CommercialPricings.Domain.AccountInformations;
public interface IAccountInformationService
{
    Task<int> CountAsync(CancellationToken cancellationToken = default);
}
