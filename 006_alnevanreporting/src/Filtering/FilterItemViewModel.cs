using alnevan.galnelio.reporting.filtering;

namespace alnevan.reporting.Filtering
{
    /// <summary>
    /// Base for a node of the filter tree: a group or a single condition. Every node shares the
    /// provider of selectable values that the root was given.
    /// </summary>
    public abstract class FilterItemViewModel : ReportingBaseViewModel
    {
        protected FilterItemViewModel(FilterItemViewModel parent, IFilterValuesProvider filterValuesProvider, FilterItem filterItem)
        {
            Parent = parent;
            FilterValuesProvider = filterValuesProvider;
            FilterItem = filterItem;
        }

        /// <summary>
        /// Null for the root group.
        /// </summary>
        public FilterItemViewModel Parent { get; }

        public IFilterValuesProvider FilterValuesProvider { get; }

        public FilterItem FilterItem { get; }
    }
}
