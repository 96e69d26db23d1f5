/*
 * Abstract command that produces a TResult; Id is set only through the protected constructor and
 * is otherwise zero.
 */
namespace ZENLEVIO.Services.Common.ProcessMessaging;

public abstract class CommandBase<TResult> : ICommand<TResult>
{
    protected CommandBase()
    {
    }

    protected CommandBase(long id)
    {
        Id = id;
    }

    public long Id { get; }
}
