/*
 * Reads the same Query:PaginationOptions section as PaginationOptions and binds TopDefault and
 * PageSizeDefault; keys absent from configuration leave them at zero.
 */
using Microsoft.Extensions.Configuration;

namespace ZENLEVIO.Services.Common.Queries.Descriptors;

public class QueryDescriptorOptions
{
    const string PAGINATION_OPTIONS = "Query:PaginationOptions";

    public QueryDescriptorOptions(IConfiguration configuration)
    {
        configuration.GetSection(PAGINATION_OPTIONS).Bind(this);
    }

    public int TopDefault { get; set; }
    public int PageSizeDefault { get; set; }
}
