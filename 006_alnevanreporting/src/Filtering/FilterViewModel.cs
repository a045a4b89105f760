using alnevan.galnelio.reporting.filtering;

namespace alnevan.reporting.Filtering
{
    /// <summary>
    /// The root group of a report filter, the one the filter prompt shows and edits. It hands its
    /// provider of selectable values to every condition below it.
    /// </summary>
    public sealed class FilterViewModel : GroupFilterItemViewModel
    {
        public Filter Filter => (Filter)FilterItem;

        public string Name
        {
            get => Filter.Name();
            set
            {
                if (Filter.Name() != value)
                {
                    Filter.Name(value);
                    OnPropertyChanged(nameof(Name));
                }
            }
        }

        /// <summary>
        /// Without a filter a new empty one is created.
        /// </summary>
        public FilterViewModel(IFilterValuesProvider filterValuesProvider, Filter filter = null)
            : base(null, filterValuesProvider, filter ?? new Filter())
        {
        }
    }
}
