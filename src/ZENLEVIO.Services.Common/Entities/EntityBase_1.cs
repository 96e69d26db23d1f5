/*
 * Generic counterpart of the non-generic entity base: CheckRule calls IsBroken on the rule and
 * throws BusinessRuleValidationException if it returns true.
 */
using ZENLEVIO.Services.Common.Exceptions;
using ZENLEVIO.Services.Common.Rules;

namespace ZENLEVIO.Services.Common.Entities;

public abstract class EntityBase<TEntity>
{
    protected static void CheckRule(IBusinessRule rule)
    {
        if (rule.IsBroken())
        {
            throw new BusinessRuleValidationException(rule);
        }
    }
}
