/*
 * Two empty interfaces give the SQLite and the Access units of work separate types over
 * IUnitOfWork<int>.
 */
using ZENLEVIO.Services.CommercialPricings.Domain;

namespace ZENLEVIO.Services.CommercialPricings.Application.Domain;

public interface ISqliteUnitOfWork : IUnitOfWork<int>
{
}

public interface IAccessUnitOfWork : IUnitOfWork<int>
{
}
