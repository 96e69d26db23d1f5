/*
 * Describes the shape of a query: paging, a count flag, filters and sorts. An extension method
 * writes the query into a URI's query string.
 */
using Microsoft.AspNetCore.WebUtilities;
using System.Text.Json;
using ZENLEVIO.Services.Common.Queries.Filters;
using ZENLEVIO.Services.Common.Queries.Sortings;

namespace ZENLEVIO.Services.Common.Queries.Descriptors;

public class QueryDescriptor
{
    public bool Count { get; set; }
    public int? Page { get; set; }
    public int? Skip { get; set; }
    public int? Take { get; set; }
    public IEnumerable<FilterDescriptor> Filters { get; set; } = null!;
    public IEnumerable<SortDescriptor> Sorts { get; set; } = null!;
}

public static class QueryDescriptorExtension
{
    /// <summary>
    /// Only values that are set are written: Count only when true (as "True"), the nullable paging
    /// values only when they have a value, and Sorts and Filters only when non-null, serialized as
    /// JSON arrays. For example, Page 2 and Take 10 on "/items" give "/items?Page=2&amp;Take=10",
    /// and QueryHelpers URL-encodes each value.
    /// </summary>
    public static string AddQueryString(this QueryDescriptor query, string uri)
    {
        var descriptor = new Dictionary<string, string>();

        if (query.Count)
            descriptor.Add("Count", query.Count.ToString());

        if (query.Page.HasValue)
            descriptor.Add("Page", query.Page.ToString()!);

        if (query.Skip.HasValue)
            descriptor.Add("Skip", query.Skip.ToString()!);

        if (query.Take.HasValue)
            descriptor.Add("Take", query.Take.ToString()!);

        if (query.Sorts != null)
            descriptor.Add("Sorts", JsonSerializer.Serialize(query.Sorts));

        if (query.Filters != null)
            descriptor.Add("Filters", JsonSerializer.Serialize(query.Filters));
        return QueryHelpers.AddQueryString(uri, descriptor);
    }
}
