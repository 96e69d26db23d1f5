/*
 * Command with a read-only Id, which is zero when built with the public constructor.
 */
namespace ZENLEVIO.Services.Common.ProcessMessaging;

public class CommandBase : ICommand
{
    public CommandBase()
    {
    }

    protected CommandBase(long id)
    {
        Id = id;
    }

    public long Id { get; }
}
