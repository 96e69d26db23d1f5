/*
 * Sort on one named property; the order defaults to Ascending, the enum's first value.
 */
namespace ZENLEVIO.Services.Common.Queries.Sortings;

public class SortDescriptor
{
    public string Property { get; set; } = null!;
    public SortOrder SortOrder { get; set; }
}
