/*
 * Sort direction; Ascending is zero and is therefore the default.
 */
namespace ZENLEVIO.Services.Common.Queries.Sortings;

public enum SortOrder
{
    Ascending,
    Descending
}
