/*
 * One filter condition on a named property: a value and an operator, an optional second value and
 * operator, and an optional logical operator.
 */
namespace ZENLEVIO.Services.Common.Queries.Filters;

public class FilterDescriptor
{
    public string Property { get; set; } = null!;

    public object FilterValue { get; set; } = null!;
    public FilterOperator? FilterOperator { get; set; }

    public object? SecondFilterValue { get; set; }
    public FilterOperator? SecondFilterOperator { get; set; }

    public LogicalFilterOperator? LogicalFilterOperator { get; set; }
}
