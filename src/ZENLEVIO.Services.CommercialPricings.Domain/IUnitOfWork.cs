/*
 * Commit contract returning a caller-chosen result type once pending work is saved.
 */
namespace ZENLEVIO.Services.CommercialPricings.Domain;

public interface IUnitOfWork<TResult>
{
    Task<TResult> CommitAsync(CancellationToken cancellationToken = default);
}
