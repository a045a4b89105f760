/*
 * Wraps a DataFilterItem for binding. Path writes straight through to the model, while FilterValue
 * keeps its own view model in a field and mirrors that view model's model into the item. The item
 * shares its parent's values provider, and DeleteCommand removes it from the parent group's Items.
 */
using System.Windows.Input;
using alnevan.galnelio.reporting.filtering;

namespace alnevan.reporting.Filtering
{
    public sealed class DataFilterItemViewModel : FilterItemViewModel
    {
        public DataFilterItem DataFilterItem => (DataFilterItem)FilterItem;

        public string Path
        {
            get => DataFilterItem.Path();
            set
            {
                if (DataFilterItem.Path() != value)
                {
                    DataFilterItem.Path(value);
                    OnPropertyChanged(nameof(Path));
                }
            }
        }

        private FilterValueViewModel? _filterValue;

        public FilterValueViewModel? FilterValue
        {
            get => _filterValue;
            set
            {
                if (_filterValue != value)
                {
                    _filterValue = value;
                    // The item stores the inner value model, so setting the view model to null
                    // also clears the item's value.
                    DataFilterItem.FilterValue(_filterValue?.FilterValue);
                    OnPropertyChanged(nameof(FilterValue));
                }
            }
        }

        public ICommand DeleteCommand { get; }

        public DataFilterItemViewModel(FilterItemViewModel parent, DataFilterItem? dataFilterItem = null) 
            : base(parent, parent.FilterValuesProvider, dataFilterItem ?? new DataFilterItem())
        {
            // Only an item passed in can already carry a value. The field is set directly, so
            // construction neither writes back to the model nor raises a notification.
            var filterValue = dataFilterItem?.FilterValue();
            if (filterValue != null)
                _filterValue = FilterValueViewModel.Create(this, filterValue);

            DeleteCommand = new RelayCommand((object? p) => Delete());
        }

        /// <summary>
        /// The parent must be a GroupFilterItemViewModel, or this cast throws.
        /// </summary>
        private void Delete()
        {
            ((GroupFilterItemViewModel)Parent).Items.Remove(this);
        }
    }
}
