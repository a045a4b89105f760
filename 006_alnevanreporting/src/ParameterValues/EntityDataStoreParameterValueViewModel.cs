/*
 * Backs an entity picker. Chosen items sit in SelectedEntityValues and are mirrored into Values as
 * a comma-separated id list. EntityValues holds search items that are cleared and refreshed
 * through the provider's RefreshParameterValues. Changing EntityDef or SearchText reloads the
 * search list; changing Values re-resolves the selection by id and then refreshes the search list.
 * All loads share one CancellationTokenSource field, so a new load cancels a running one and
 * IsBusy clears only when the newest ends. The _isSettingValues and _isSelecting flags stop the
 * two-way sync between Values and the selection from looping.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using alnevan.galnelio.ui;
using alnevan.galnelio.utility;
using System.Collections.ObjectModel;
using alnevan.galnelio.reporting.parametervalues;

namespace alnevan.reporting.ParameterValues;

public sealed class EntityDataStoreParameterValueViewModel :
    DataStoreParameterValueViewModel
{
    public EntityDataStoreParameterValueViewModel(
        IParameterValuesProvider parameterValueProvider,
        EntityDataStoreParameterValue entityParameterValue = null)
        : base(parameterValueProvider, entityParameterValue ?? new EntityDataStoreParameterValue())
    {
        // Must exist before LoadSelectedValues runs, because that method clears it.
        EntityValues = new ObservableCollection<EntityValueViewModel>();

        // Assigned through the property so CollectionChanged is hooked and later adds and removes
        // are written back to Values.
        SelectedEntityValues = new ObservableCollection<EntityValueViewModel>();
        
        // Resolves ids already held by the value object; with empty Values or EntityDef it returns
        // at once. The task goes to ActionHelper.CaptureContinuation because a constructor cannot
        // await.
        ActionHelper.CaptureContinuation(LoadSelectedValues(), null);

        AddSelectedItemCommand = new RelayCommand(addSelectedItem);
        RemoveSelectedItemCommand = new RelayCommand(removeSelectedItem);
    }
        
    public ICommand AddSelectedItemCommand { get; }

    public ICommand RemoveSelectedItemCommand { get; }

    public EntityDataStoreParameterValue EntityParameterValue => (EntityDataStoreParameterValue)ParameterValue;

    public string EntityDef
    {
        get => EntityParameterValue.EntityDef();
        set
        {
            if (EntityParameterValue.EntityDef() != value)
            {
                EntityParameterValue.EntityDef(value);

                OnPropertyChanged(nameof(EntityDef));
                    
                // A new entity type makes the old search list stale, so it is reloaded; the
                // current selection is not touched.
                ActionHelper.CaptureContinuation(LoadValues(), null);
            }
        }
    }

    public bool IsOneToOne
    {
        get => EntityParameterValue.IsOneToOne();
        set
        {
            if (EntityParameterValue.IsOneToOne() != value)
            {
                EntityParameterValue.IsOneToOne(value);

                OnPropertyChanged(nameof(IsOneToOne));
            }
        }
    }

    private bool _isSettingValues;
        
    public string Values
    {
        get => EntityParameterValue.Values();
        set
        {
            // _isSettingValues stays true until LoadSelectedValues calls back, so writes to Values
            // during that reload are ignored, including those from its own addSelectedItem calls.
            // The catch resets the flag if starting the load throws.
            if (!_isSettingValues && EntityParameterValue.Values() != value)
            {
                _isSettingValues = true;
                // Stored before the load starts, because LoadSelectedValues reads Values to get
                // the ids.
                EntityParameterValue.Values(value);
                try
                {
                    ActionHelper.CaptureContinuation(LoadSelectedValues(() => _isSettingValues = false), null);
                }
                catch
                {
                    _isSettingValues = false;
                }                    
                
                OnPropertyChanged(nameof(Values));
                OnPropertyChanged(nameof(IsValid));
                ParameterValueProvider.OnParameterValueChanged();
            }
        }
    }

    private ObservableCollection<EntityValueViewModel> _selectedEntityValues;
    public ObservableCollection<EntityValueViewModel> SelectedEntityValues
    {
        get => _selectedEntityValues;
        set
        {
            // Unhooks the old collection so it no longer writes Values. The new collection must
            // not be null, since it is subscribed to at once.
            if (_selectedEntityValues != null)
                _selectedEntityValues.CollectionChanged -= _selectedEntityValues_CollectionChanged;
            _selectedEntityValues = value;
            _selectedEntityValues.CollectionChanged += _selectedEntityValues_CollectionChanged;
            
            OnPropertyChanged(nameof(SelectedEntityValues));
            OnPropertyChanged(nameof(Values));
        }
    }

    /// <summary>
    /// False when the collection is null or empty.
    /// </summary>
    public bool HasSelectedItems => _selectedEntityValues?.Any() ?? false;

    private bool _isSelecting;
    /// <summary>
    /// Rebuilds Values from the selection's ids: ids 3 and 17 give "3,17", and an empty selection
    /// gives "". _isSelecting blocks re-entry. It also makes LoadSelectedValues return early, so
    /// this write does not re-resolve the selection just edited.
    /// </summary>
    private void _selectedEntityValues_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        if (!_isSelecting)
        {
            _isSelecting = true;
            Values = _selectedEntityValues?.Any() ?? false ? 
                String.Join(",", _selectedEntityValues.Select(v => v.Id)) : 
                string.Empty;
            _isSelecting = false;
        }
    }

    private bool _isCapped;
    public bool IsCapped
    {
        get => _isCapped;
        set
        {
            if (_isCapped != value)
            {
                _isCapped = value;
                    
                OnPropertyChanged(nameof(IsCapped));
            }
        }
    }
        
    public ObservableCollection<EntityValueViewModel> EntityValues { get; }

    private string _searchText;
    public string SearchText
    {
        get => _searchText;
        set
        {
            if (_searchText != value)
            {
                _searchText = value;

                // Starts a new search load; LoadValues cancels an earlier one still marked busy.
                ActionHelper.CaptureContinuation(LoadValues(), null);

                OnPropertyChanged(nameof(SearchText));
            }
        }
    }
        
    private bool _isBusy;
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

    /// <summary>
    /// One entity in either list. Id is what goes into Values and Label is shown; IsSearchVisible
    /// hides a selected item from the search list.
    /// </summary>
    public class EntityValueViewModel : ReportingBaseViewModel, ITagBoxItemViewModel
    {
        private long _id;
        public long Id
        {
            get => _id;
            set
            {
                if (_id != value)
                {
                    _id = value;
                    
                    OnPropertyChanged(nameof(Id));
                }
            }
        }
        
        private string _label;
        public string Label
        {
            get => _label;
            set
            {
                if (_label != value)
                {
                    _label = value;
                    
                    OnPropertyChanged(nameof(Label));
                }
            }
        }

        public string Value => Label;

        private bool _isSearchVisible;
        /// <summary>
        /// Unlike the other setters here, this one raises a notice even when the value is
        /// unchanged.
        /// </summary>
        public bool IsSearchVisible
        {
            get => _isSearchVisible;
            set
            {
                _isSearchVisible = value;
                
                OnPropertyChanged(nameof(IsSearchVisible));
            }
        }
        
        public bool IsUnresolved { get; set; }
        public bool IsGroup => false;

        public string ToolTip => Label;

        public long? EntityId => Id;
            
        /// <summary>
        /// Hashes Id's decimal text, so items with equal Id hash alike; this class does not
        /// override Equals.
        /// </summary>
        public override int GetHashCode() => Id.ToString().GetHashCode();

        public void Unbind() { }
    }

    /// <summary>
    /// Passes when nulls are allowed or Values has a non-whitespace character: "" fails, "5"
    /// passes.
    /// </summary>
    public override bool IsValid =>
        AllowNull ? 
            true : 
            !string.IsNullOrWhiteSpace(Values);

    /// <summary>
    /// Ignores anything that is not an EntityValueViewModel. In one-to-one mode all search items
    /// are made visible and the selection is cleared first, so one item stays selected. Clear and
    /// Add each fire CollectionChanged, so Values passes through "" before taking the new id.
    /// </summary>
    void addSelectedItem(object item)
    {
        switch (item)
        {
            case EntityValueViewModel entityValue:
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

                OnPropertyChanged(nameof(HasSelectedItems));
            }
                break;
        }
    }

    /// <summary>
    /// Removal fires CollectionChanged, which rewrites Values. If EntityValues lacks this exact
    /// instance, the search item with the same Id is found and shown again. HasSelectedItems is
    /// only notified when a matching search item exists.
    /// </summary>
    void removeSelectedItem(object item)
    {
        switch (item)
        {
            case EntityValueViewModel entityValue:
            {
                _selectedEntityValues.Remove(entityValue);
                if (EntityValues.Contains(entityValue))
                {
                    entityValue.IsSearchVisible = true;

                    OnPropertyChanged(nameof(HasSelectedItems));
                    break;
                }
                    
                var e = EntityValues.FirstOrDefault(e => e.Id == entityValue.Id);
                if (e != null)
                {
                    e.IsSearchVisible = true;

                    OnPropertyChanged(nameof(HasSelectedItems));
                }
            }
                break;
        }
    }

    bool _isDropDownOpen;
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
    /// Source of the most recent load; each load compares its own source against it in finally to
    /// tell whether it is still the newest.
    /// </summary>
    CancellationTokenSource _tokenSource;
        
    /// <summary>
    /// Clears the search list even when no entity type is set. Exceptions, cancellation included,
    /// are swallowed. Example: load A starts, then B cancels it; A's finally sees B's source in the
    /// field, so IsBusy stays true until B finishes and clears it.
    /// </summary>
    async Task LoadValues()
    {
        CancellationTokenSource tokenSource = null;
        try
        {
            if (IsBusy)
                _tokenSource?.Cancel();

            EntityValues.Clear();
            if (string.IsNullOrEmpty(EntityDef)) return;                
            IsBusy = true;                
                
            tokenSource = (_tokenSource = new CancellationTokenSource());

            // removeSelectedValuesFromSearchList is the completion, so already selected items come
            // back hidden.
            await ParameterValueProvider.RefreshParameterValues(
                this, 
                tokenSource.Token,
                onCompletion: removeSelectedValuesFromSearchList);
                
        }
        catch { }
        finally
        {
            if (_tokenSource == tokenSource)
                _tokenSource = null;
            if (_tokenSource == null)
                IsBusy = false;
        }
    }
    
    async Task LoadSelectedValues(
        Action onCompletion = null)
    {
        CancellationTokenSource tokenSource = null;
        // Returns early when the change came from the selection (_isSelecting) or there is nothing
        // to resolve. It still runs onCompletion so the caller's flag is released.
        if (_isSelecting || string.IsNullOrEmpty(Values) || string.IsNullOrEmpty(EntityDef))
        {
            onCompletion?.Invoke();
            return;
        }
        
        try
        {
            if (IsBusy)
                _tokenSource?.Cancel();

            EntityValues.Clear();
            IsBusy = true;                
                
            tokenSource = (_tokenSource = new CancellationTokenSource());

            // "3,17" gives [3, 17]. A part that is not a long throws here and the catch ends the
            // load, leaving EntityValues empty.
            var ids = Values.Split(',').Select(s => long.Parse(s)).ToArray();

            // The first refresh passes the ids. Its completion selects each listed id found in
            // EntityValues through addSelectedItem, so visibility and one-to-one rules apply. Ids
            // not found are skipped.
            await ParameterValueProvider.RefreshParameterValues(
                this, 
                tokenSource.Token, 
                ids, 
                () =>
                    {
                        var values = Values.Split(',');

                        for (int i = 0; i < values.Length; i++)
                        {
                            var value = values[i];
                            
                            var entityValue = EntityValues.FirstOrDefault(ev => ev.Id == long.Parse(value));

                            if (entityValue != null)
                                addSelectedItem(entityValue);
                        }
                    });

            // The second refresh has no ids and hides selected items. Its token comes from the
            // _tokenSource field, not the local copy, so it follows whichever load currently owns
            // the field.
            await ParameterValueProvider.RefreshParameterValues(
                this,
                _tokenSource.Token,
                onCompletion: () =>
                                {
                                    removeSelectedValuesFromSearchList();
                                });
        }                
        catch { }
        finally
        {
            if (_tokenSource == tokenSource)
                _tokenSource = null;
            if (_tokenSource == null)
                IsBusy = false;

            // Runs after IsBusy is settled, on success and failure alike, which is what releases
            // _isSettingValues.
            onCompletion?.Invoke();
        }            
    }

    /// <summary>
    /// Hides each search item whose Id is listed in Values: "4,9" hides items 4 and 9. It never
    /// makes an item visible again.
    /// </summary>
    void removeSelectedValuesFromSearchList()
    {

        if (!string.IsNullOrEmpty(Values))
        {
            var valString = Values.Split(',');

            for (int i = 0; i < valString.Length; i++)
            {
                var value = valString[i];

                foreach (var ev in EntityValues.Where(ev => ev.Id == long.Parse(value)))
                {
                    ev.IsSearchVisible = false;
                }
            }
            
        }

    }


}
