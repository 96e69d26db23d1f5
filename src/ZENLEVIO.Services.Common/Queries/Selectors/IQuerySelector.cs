/*
 * Runs a QueryDescriptor against TEntity asynchronously and returns one page of TResult.
 */
using ZENLEVIO.Services.Common.Queries.Descriptors;

namespace ZENLEVIO.Services.Common.Queries.Selectors;

public interface IQuerySelector<TResult>
{
    Task<IPagedResult<TResult>> SelectAsync<TEntity>(QueryDescriptor query);
}
