/*
 * Marker interfaces bind a read request to MediatR, so a query names its result type and its
 * handler must return that type.
 */
using MediatR;

namespace ZENLEVIO.Services.CommercialPricings.Application.Configuration.Queries;

public interface IQuery<out TResult> : IRequest<TResult>
{
}

public interface IQueryHandler<in TQuery, TResult> : IRequestHandler<TQuery, TResult> where TQuery : IQuery<TResult>
{
}
