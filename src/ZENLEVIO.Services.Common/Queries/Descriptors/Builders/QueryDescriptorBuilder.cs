/*
 * Fluent builder for QueryDescriptor: each setter stores a value and returns the same builder so
 * that calls can be chained, and Build collects the settings into a new descriptor. The builder
 * can start empty or from an existing descriptor, whose filters and sorts are appended to the
 * builder's lists.
 */
using ZENLEVIO.Services.Common.Queries.Filters;
using ZENLEVIO.Services.Common.Queries.Sortings;

namespace ZENLEVIO.Services.Common.Queries.Descriptors.Builders
{
    public class QueryDescriptorBuilder
    {
        private List<FilterDescriptor> _filters { get; set; } = new();
        private List<SortDescriptor> _sorts { get; set; } = new();

        private bool _count { get; set; }
        private int? _page { get; set; }
        private int? _skip { get; set; }
        private int? _top { get; set; }

        public QueryDescriptorBuilder()
        {
        }

        public QueryDescriptorBuilder(QueryDescriptor descriptor)
        {
            _filters.AddRange(descriptor.Filters ?? Array.Empty<FilterDescriptor>());
            _sorts.AddRange(descriptor.Sorts ?? Array.Empty<SortDescriptor>());

            _count = descriptor.Count;
            // The empty constructor leaves paging null, but copying a descriptor turns a null
            // Page, Skip or Take into 0, so a rebuilt descriptor carries explicit zeros.
            _page = descriptor.Page ?? 0;
            _skip = descriptor.Skip ?? 0;
            _top = descriptor.Take ?? 0;
        }

    public QueryDescriptorBuilder Page(int? page)
        {
            _page = page;
            return this;
        }

        public QueryDescriptorBuilder Skip(int? skip)
        {
            _skip = skip;
            return this;
        }

        public QueryDescriptorBuilder Top(int? top)
        {
            _top = top;
            return this;
        }

        public QueryDescriptorBuilder Count(bool count = true)
        {
            _count = count;
            return this;
        }

        /// <summary>
        /// Adds a filter with a single value; the operator defaults to Contains and no logical
        /// operator is set.
        /// </summary>
        public QueryDescriptorBuilder AddFilter(string property, object value, FilterOperator @operator = FilterOperator.Contains)
        {
            _filters.Add(new FilterDescriptor
            {
                Property = property,
                FilterValue = value,
                FilterOperator = @operator
            });
            return this;
        }

        /// <summary>
        /// Adds a filter with two conditions on the same property; the second value is a string,
        /// and its operator also defaults to Contains.
        /// </summary>
        public QueryDescriptorBuilder AddFilter(string property, object value, FilterOperator @operator, string secondValue, FilterOperator secondOperator = FilterOperator.Contains)
        {
            _filters.Add(new FilterDescriptor
            {
                Property = property,
                FilterValue = value,
                FilterOperator = @operator,
                SecondFilterValue = secondValue,
                SecondFilterOperator = secondOperator
            });
            return this;
        }

        public QueryDescriptorBuilder AddSort(string property, SortOrder order = SortOrder.Ascending)
        {
            _sorts.Add(new SortDescriptor
            {
                Property = property,
                SortOrder = order
            });
            return this;
        }

        /// <summary>
        /// The descriptor receives the builder's own filter and sort lists, not copies, so later
        /// AddFilter or AddSort calls on this builder also change descriptors that were already
        /// built.
        /// </summary>
        public QueryDescriptor Build() => new QueryDescriptor
        {
            Count = _count,
            Page = _page,
            Skip = _skip,
            Take = _top,
            Filters = _filters,
            Sorts = _sorts
        };

    }
}
