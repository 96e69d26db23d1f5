/*
 * Exception that carries the broken rule itself. The rule's Message becomes both the exception
 * message and Details, and ToString prints the rule's full type name followed by that message.
 */
using ZENLEVIO.Services.Common.Rules;

namespace ZENLEVIO.Services.Common.Exceptions;
public class BusinessRuleValidationException : Exception
{
    public IBusinessRule BrokenRule { get; }

    public string Details { get; }

    public BusinessRuleValidationException(IBusinessRule brokenRule)
        : base(brokenRule.Message)
    {
        BrokenRule = brokenRule;
        Details = brokenRule.Message;
    }

    public override string ToString()
    {
        return BrokenRule.GetType().FullName + ": " + BrokenRule.Message;
    }
}
