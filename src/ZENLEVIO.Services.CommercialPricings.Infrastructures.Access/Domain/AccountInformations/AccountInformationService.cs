/*
 * Counts account rows in the Access database through the shared context.
 */
using ZENLEVIO.Services.CommercialPricings.Application.Domain.AccountInformations;
using ZENLEVIO.Services.CommercialPricings.Domain.AccountInformations;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Database;
using Microsoft.EntityFrameworkCore;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.AccountInformations;

public class AccountInformationService : IAccessAccountInformationService
{
    private readonly AccessDbContext _context;

    public AccountInformationService(AccessDbContext context)
    {
        _context = context;
    }

    public async Task<int> CountAsync(CancellationToken cancellationToken = default)
    {
        // Task.Run moves the synchronous Count onto the thread pool. The token only prevents the
        // work from starting if it is already cancelled; it does not stop a query that is running.
        return await Task.Run(() =>
        {
            return _context.GetEntities<AccountInformation>().Count();
        }, cancellationToken);
    }
}
