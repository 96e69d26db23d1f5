/*
 * Plain settable implementation of IPagedResult with no logic of its own.
 */
namespace ZENLEVIO.Services.Common;

public class PagedResult<T>: IPagedResult<T>
{
    public int Count { get; set; }
    public int Pages { get; set; }
    public IEnumerable<T> Results { get; set; }
}
