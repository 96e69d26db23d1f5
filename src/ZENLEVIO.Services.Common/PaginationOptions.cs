/*
 * Paging settings, filled by binding the Query:PaginationOptions configuration section onto this
 * instance when it is constructed; keys missing from configuration leave properties at zero.
 */
using Microsoft.Extensions.Configuration;

namespace ZENLEVIO.Services.Common;

public class PaginationOptions
{
    const string PAGINATION_OPTIONS = "Query:PaginationOptions";

    public PaginationOptions(IConfiguration configuration)
    {
        configuration.GetSection(PAGINATION_OPTIONS).Bind(this);
    }

    public int TopDefault { get; set; }
    public int MaxPageSize { get; set; }
}
