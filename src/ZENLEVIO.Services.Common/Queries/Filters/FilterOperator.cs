/*
 * The kinds of comparison a filter can apply; Contains is the builder's default operator.
 */
namespace ZENLEVIO.Services.Common.Queries.Filters;

public enum FilterOperator
{
    Equals,
    NotEquals,
    LessThan,
    LessThanOrEquals,
    GreaterThan,
    GreaterThanOrEquals,
    Contains,
    StartsWith,
    EndsWith,
    DoesNotContain,
    IsNull,
    IsNotNull
}
