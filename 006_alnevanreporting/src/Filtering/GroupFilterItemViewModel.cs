using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using alnevan.galnelio.reporting.filtering;

namespace alnevan.reporting.Filtering
{
    /// <summary>
    /// A group of conditions joined by all-of or any-of. Items holds a view model for each child
    /// of the group, and adding or removing one adds or removes the child in the group too.
    /// </summary>
    public class GroupFilterItemViewModel : FilterItemViewModel
    {
        public GroupFilterItem GroupFilterItem => (GroupFilterItem)FilterItem;

        public GroupFilterItem.GroupFilterType Type
        {
            get => GroupFilterItem.Type();
            set
            {
                if (GroupFilterItem.Type() != value)
                {
                    GroupFilterItem.Type(value);
                    OnPropertyChanged(nameof(Type));
                }
            }
        }

        public ObservableCollection<FilterItemViewModel> Items { get; }

        public ICommand AddGroupCommand { get; }

        public ICommand AddDataCommand { get; }

        public GroupFilterItemViewModel(FilterItemViewModel parent, GroupFilterItem groupFilterItem = null)
            : this(parent, parent.FilterValuesProvider, groupFilterItem ?? new GroupFilterItem())
        {
        }

        /// <summary>
        /// For the root group, which has no parent to take the provider from.
        /// </summary>
        public GroupFilterItemViewModel(FilterItemViewModel parent, IFilterValuesProvider filterValuesProvider, GroupFilterItem groupFilterItem)
            : base(parent, filterValuesProvider, groupFilterItem)
        {
            // Child kinds with no view model (FilterItem.Create gives null for them) are left out.
            Items = new ObservableCollection<FilterItemViewModel>(groupFilterItem.Select(CreateItem).Where(i => i != null));
            Items.CollectionChanged += Items_CollectionChanged;

            AddGroupCommand = new RelayCommand(p => Items.Add(new GroupFilterItemViewModel(this)));
            AddDataCommand = new RelayCommand(p => Items.Add(new DataFilterItemViewModel(this)));
        }

        private FilterItemViewModel CreateItem(FilterItem filterItem)
        {
            switch (filterItem)
            {
                case DataFilterItem dataFilterItem:
                    return new DataFilterItemViewModel(this, dataFilterItem);
                case GroupFilterItem groupFilterItem:
                    return new GroupFilterItemViewModel(this, groupFilterItem);
                default:
                    return null;
            }
        }

        private void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                foreach (FilterItemViewModel item in e.OldItems)
                {
                    GroupFilterItem.Remove(item.FilterItem);
                }
            }
            if (e.NewItems != null)
            {
                foreach (FilterItemViewModel item in e.NewItems)
                {
                    // The child goes in before the child of the next view model, or at the end.
                    var next = Items.SkipWhile(i => i != item).Skip(1).FirstOrDefault();
                    var index = next == null ? -1 : GroupFilterItem.IndexOf(next.FilterItem);
                    if (index >= 0)
                    {
                        GroupFilterItem.Insert(index, item.FilterItem);
                    }
                    else
                    {
                        GroupFilterItem.Add(item.FilterItem);
                    }
                }
            }
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                GroupFilterItem.Clear();
            }
        }
    }
}
