/*
 * A rule that reports whether it is broken and describes itself in Message.
 */
namespace ZENLEVIO.Services.Common.Rules;

public interface IBusinessRule
{
    bool IsBroken();

    string Message { get; }
}
