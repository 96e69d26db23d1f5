/*
 * Unit of work for the Access source that supports no commits: CommitAsync always throws
 * NotSupportedException.
 */
using ZENLEVIO.Services.CommercialPricings.Application.Domain;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain;

public class AccessUnitOfWork : IAccessUnitOfWork
{
    public Task<int> CommitAsync(CancellationToken cancellationToken = default(CancellationToken))
    {
        throw new NotSupportedException();
    }
}
