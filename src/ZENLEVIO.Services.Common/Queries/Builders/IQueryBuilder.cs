/*
 * Turns a QueryDescriptor into a TValue for a chosen TData type.
 */
using ZENLEVIO.Services.Common.Queries.Descriptors;

namespace ZENLEVIO.Services.Common.Queries.Builders
{
    public interface IQueryBuilder<TValue>
    {
        TValue Build<TData>(QueryDescriptor queryDescriptor);
    }
}
