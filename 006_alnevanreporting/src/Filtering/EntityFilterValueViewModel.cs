using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using alnevan.galnelio.reporting.filtering;
using alnevan.galnelio.utility;
using alnevan.reporting.ParameterValues;

namespace alnevan.reporting.Filtering
{
    /// <summary>
    /// Edits an EntityFilterValue: records of EntityDef are searched by SearchText through the
    /// provider, and the ids of the chosen ones are kept in Values as a comma-joined string.
    /// </summary>
    public sealed class EntityFilterValueViewModel : FilterValueViewModel
    {
        private ObservableCollection<EntityValueViewModel> _selectedEntityValues;
        private CancellationTokenSource _tokenSource;
        private string _searchText;
        private bool _isBusy;
        private bool _isDropDownOpen;

        public EntityFilterValue EntityFilterValue => (EntityFilterValue)FilterValue;

        public ICommand AddSelectedItemCommand { get; }
        public ICommand RemoveSelectedItemCommand { get; }

        public EntityFilterValue.EntityFilterComparison Comparison
        {
            get => EntityFilterValue.Comparison();
            set
            {
                if (EntityFilterValue.Comparison() != value)
                {
                    EntityFilterValue.Comparison(value);
                    OnPropertyChanged(nameof(Comparison));
                    OnPropertyChanged(nameof(ShouldShowValue));
                }
            }
        }

        /// <summary>
        /// The empty checks need no record, so the picker is hidden for them.
        /// </summary>
        public bool ShouldShowValue => Comparison != EntityFilterValue.EntityFilterComparison.IsEmpty &&
                                       Comparison != EntityFilterValue.EntityFilterComparison.IsNotEmpty;

        public string EntityDef
        {
            get => EntityFilterValue.EntityDef();
            set
            {
                if (EntityFilterValue.EntityDef() != value)
                {
                    EntityFilterValue.EntityDef(value);
                    OnPropertyChanged(nameof(EntityDef));
                    // A new entity type clears and reloads the search list.
                    LoadValues().CaptureContinuation();
                }
            }
        }

        /// <summary>
        /// One-to-one links take a single record; picking another replaces it.
        /// </summary>
        public bool IsOneToOne
        {
            get => EntityFilterValue.IsOneToOne();
            set
            {
                if (EntityFilterValue.IsOneToOne() != value)
                {
                    EntityFilterValue.IsOneToOne(value);
                    OnPropertyChanged(nameof(IsOneToOne));
                }
            }
        }

        public string Values
        {
            get => EntityFilterValue.Values();
            set
            {
                if (EntityFilterValue.Values() != value)
                {
                    EntityFilterValue.Values(value);
                    OnPropertyChanged(nameof(Values));
                }
            }
        }

        /// <summary>
        /// Each change starts a new search, which cancels one still running.
        /// </summary>
        public string SearchText
        {
            get => _searchText;
            set
            {
                if (_searchText != value)
                {
                    _searchText = value;
                    LoadValues().CaptureContinuation();
                    OnPropertyChanged(nameof(SearchText));
                }
            }
        }

        public bool IsBusy
        {
            get => _isBusy;
            set
            {
                if (_isBusy != value)
                {
                    _isBusy = value;
                    OnPropertyChanged(nameof(IsBusy));
                }
            }
        }

        public bool IsDropDownOpen
        {
            get => _isDropDownOpen;
            set
            {
                _isDropDownOpen = value;
                OnPropertyChanged(nameof(IsDropDownOpen));
            }
        }

        /// <summary>
        /// The records found by the last search; the provider fills it.
        /// </summary>
        public ObservableCollection<EntityValueViewModel> EntityValues { get; }

        /// <summary>
        /// Rebuilds Values from the selection on every change, e.g. ids 4 and 9 give "4,9".
        /// </summary>
        public ObservableCollection<EntityValueViewModel> SelectedEntityValues
        {
            get => _selectedEntityValues;
            set
            {
                if (_selectedEntityValues != null)
                {
                    _selectedEntityValues.CollectionChanged -= _selectedEntityValues_CollectionChanged;
                }
                _selectedEntityValues = value;
                _selectedEntityValues.CollectionChanged += _selectedEntityValues_CollectionChanged;
                OnPropertyChanged(nameof(SelectedEntityValues));
            }
        }

        public EntityFilterValueViewModel(DataFilterItemViewModel parent, EntityFilterValue entityFilterValue = null)
            : base(parent, entityFilterValue ?? new EntityFilterValue())
        {
            EntityValues = new ObservableCollection<EntityValueViewModel>();
            // The records already chosen are not searched for again: each stored id stands as an
            // unresolved tag, so rebuilding Values from the selection keeps it.
            var ids = (Values ?? string.Empty).Split(',', System.StringSplitOptions.RemoveEmptyEntries);
            SelectedEntityValues = new ObservableCollection<EntityValueViewModel>(ids.Where(i => long.TryParse(i, out _))
                .Select(i => new EntityValueViewModel { Id = long.Parse(i), Label = i, IsUnresolved = true }));

            AddSelectedItemCommand = new RelayCommand(addSelectedItem);
            RemoveSelectedItemCommand = new RelayCommand(removeSelectedItem);
        }

        private void _selectedEntityValues_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            Values = _selectedEntityValues.Any() ? string.Join(",", _selectedEntityValues.Select(v => v.Id)) : string.Empty;
        }

        /// <summary>
        /// Clears the search list and asks the provider for the records of EntityDef that match
        /// SearchText; the ones already chosen stay hidden from the list.
        /// </summary>
        private async Task LoadValues()
        {
            _tokenSource?.Cancel();
            EntityValues.Clear();
            if (string.IsNullOrEmpty(EntityDef))
            {
                return;
            }
            var tokenSource = _tokenSource = new CancellationTokenSource();
            IsBusy = true;
            try
            {
                await Parent.FilterValuesProvider.RefreshFilterValues(this, tokenSource.Token);
                foreach (var entityValue in EntityValues.Where(ev => _selectedEntityValues.Any(s => s.Id == ev.Id)))
                {
                    entityValue.IsSearchVisible = false;
                }
            }
            finally
            {
                // A newer search that replaced this one keeps the busy state.
                if (_tokenSource == tokenSource)
                {
                    _tokenSource = null;
                    IsBusy = false;
                }
            }
        }

        private void addSelectedItem(object item)
        {
            if (item is EntityValueViewModel entityValue)
            {
                if (IsOneToOne)
                {
                    foreach (var ev in EntityValues)
                    {
                        ev.IsSearchVisible = true;
                    }
                    _selectedEntityValues.Clear();
                }
                _selectedEntityValues.Add(entityValue);
                entityValue.IsSearchVisible = false;
                IsDropDownOpen = false;
            }
        }

        private void removeSelectedItem(object item)
        {
            if (item is EntityValueViewModel entityValue)
            {
                _selectedEntityValues.Remove(entityValue);
                // The search list may hold another instance with the same id.
                foreach (var ev in EntityValues.Where(ev => ev.Id == entityValue.Id))
                {
                    ev.IsSearchVisible = true;
                }
            }
        }

        /// <summary>
        /// One record found by a search: the parameter prompt's record item, under the name that
        /// kBuilder's filter prompt creates.
        /// </summary>
        public sealed class EntityValueViewModel : EntityDataStoreParameterValueViewModel.EntityValueViewModel
        {
        }
    }
}
