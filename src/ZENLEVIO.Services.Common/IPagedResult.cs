/*
 * Contract for one page of results, with the total count and the page count.
 */
namespace ZENLEVIO.Services.Common;

public interface IPagedResult<T>
{
    IEnumerable<T> Results { get; set; }
    int Count { get; set; }
    int Pages { get; set; }
}
