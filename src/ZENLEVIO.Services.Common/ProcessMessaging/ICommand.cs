/*
 * MediatR request contracts, one with a result and one without, each exposing a long Id.
 */
using MediatR;

namespace ZENLEVIO.Services.Common.ProcessMessaging;

public interface ICommand : IRequest
{
    long Id { get; }
}

public interface ICommand<out TResult> : IRequest<TResult>
{
    long Id { get; }
}
