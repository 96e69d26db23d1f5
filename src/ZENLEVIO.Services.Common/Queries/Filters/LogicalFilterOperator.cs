/*
 * Logical operator a filter descriptor can carry: And or Or.
 */
namespace ZENLEVIO.Services.Common.Queries.Filters;

public enum LogicalFilterOperator
{
    And,
    Or
}
