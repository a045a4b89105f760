/*
 * Lets a user pick one or several keys from a lookup list and stores them in the parameter value
 * as a comma-joined string. Setting LookupList starts LoadValues, which has the provider refill
 * Values. Every change to Values rebuilds LookupValues, and the refresh callback selects again the
 * keys already held in Value. While editing, each change to SelectedValues rewrites Value, which
 * in turn notifies the provider. The add and remove commands also toggle IsSearchVisible, so
 * chosen items drop out of the search list.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using alnevan.galnelio.reporting.parametervalues;
using alnevan.galnelio.utility;
using alnevan.reporting.Filtering;

namespace alnevan.reporting.ParameterValues
{
    public sealed class LookupDataStoreParameterValueViewModel : DataStoreParameterValueViewModel
    {
        public LookupDataStoreParameterValue LookupParameterValue => (LookupDataStoreParameterValue)ParameterValue;

        /// <summary>
        /// True means one key at a time: adding an item replaces the current selection.
        /// </summary>
        private bool _isOneToOne = true;

        public ICommand AddSelectedItemCommand { get; }
        public ICommand RemoveSelectedItemCommand { get; }

        public bool IsOneToOne
        {
            get => _isOneToOne;
            set
            {
                if (_isOneToOne != value)
                {
                    _isOneToOne = value;
                    OnPropertyChanged(nameof(IsOneToOne));
                }
            }
        }

        public string LookupList
        {
            get => LookupParameterValue.LookupList();
            set
            {
                if (LookupParameterValue.LookupList() != value)
                {
                    // The model is updated before loading because LoadValues reads LookupList to
                    // decide whether to load at all.
                    LookupParameterValue.LookupList(value);

                    // A setter can't await, so the load is started here and its task is handed to
                    // ActionHelper.CaptureContinuation.
                    ActionHelper.CaptureContinuation(LoadValues());
                    OnPropertyChanged(nameof(LookupList));
                }
            }
        }

        public ObservableCollection<string> Values { get; }

        private ObservableCollection<LookupValueViewModel> _lookupValues;

        public ObservableCollection<LookupValueViewModel> LookupValues
        {
            get => _lookupValues;
            set
            {
                _lookupValues = value;
                OnPropertyChanged(nameof(LookupValues));
            }
        }

        private ObservableCollection<LookupValueViewModel> _selectedValues;

        public ObservableCollection<LookupValueViewModel> SelectedValues
        {
            get => _selectedValues;
            set
            {
                // The handler moves from the old collection to the new one, so only the current
                // selection drives Value. The new collection must not be null, because the handler
                // is attached to it unconditionally.
                if (_selectedValues != null)
                    _selectedValues.CollectionChanged -= _selectedValues_CollectionChanged;

                _selectedValues = value;
                _selectedValues.CollectionChanged += _selectedValues_CollectionChanged;
                OnPropertyChanged(nameof(SelectedValues));
                OnPropertyChanged(nameof(Value));
            }
        }

        /// <summary>
        /// Not tied to the collection's events; addSelectedItem and removeSelectedItem raise its
        /// notification themselves.
        /// </summary>
        public bool HasSelectedItems => _selectedValues?.Any() == true;

        private bool _isDropDownOpen;

        public bool IsDropDownOpen
        {
            get => _isDropDownOpen;
            set
            {
                _isDropDownOpen = value;
                OnPropertyChanged(nameof(IsDropDownOpen));
            }
        }

        private void _selectedValues_CollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Joins the selected keys in order: keys A then B give "A,B", and an empty selection
            // gives string.Empty. The assignment goes through the Value setter, so an unchanged
            // result raises nothing.
            if (_selectedValues?.Any() == true)
                Value = string.Join(",", _selectedValues.Select(v => v.KeyValue));
            else
                Value = string.Empty;
        }

        public string Value
        {
            get => LookupParameterValue.Value();
            set
            {
                if (LookupParameterValue.Value() != value)
                {
                    LookupParameterValue.Value(value);
                    OnPropertyChanged(nameof(Value));
                    OnPropertyChanged(nameof(IsValid));

                    // Runs after the model is updated, so the provider sees the new value.
                    ParameterValueProvider.OnParameterValueChanged();
                }
            }
        }

        public override bool IsValid
        {
            get
            {
                // With AllowNull set, any value passes, including an empty selection.
                if (AllowNull)
                    return true;
                return !string.IsNullOrEmpty(Value);
            }
        }

        public LookupDataStoreParameterValueViewModel(IParameterValuesProvider parameterValueProvider, LookupDataStoreParameterValue? lookupParameterValue = null) 
            : base(parameterValueProvider, lookupParameterValue ?? new LookupDataStoreParameterValue())
        {
            // Both collections exist before the handler below is attached, because that handler
            // reads Values and assigns LookupValues.
            Values = new ObservableCollection<string>();
            LookupValues = new ObservableCollection<LookupValueViewModel>();
            // The provider loads the keys into Values; each one is offered as a tag to pick.
            Values.CollectionChanged += (s, e) => LookupValues = new ObservableCollection<LookupValueViewModel>(Values.Select(v => new LookupValueViewModel { KeyValue = v, Value = v }));
            // Assigned through the property so that its change handler is attached from the start.
            SelectedValues = new ObservableCollection<LookupValueViewModel>();
            // The mode comes from the parameter value, so a multi-key default is restored whole.
            _isOneToOne = !LookupParameterValue.IsMultiValue();
            // Started after the mode is set, because the restore callback in LoadValues calls
            // addSelectedItem, which reads IsOneToOne.
            ActionHelper.CaptureContinuation(LoadValues());
            AddSelectedItemCommand = new RelayCommand(addSelectedItem);
            RemoveSelectedItemCommand = new RelayCommand(removeSelectedItem);
        }

        private async Task LoadValues()
        {
            // Clearing Values also rebuilds LookupValues as empty, so stale options vanish even
            // when no list is set.
            Values.Clear();

            if (string.IsNullOrEmpty(LookupList))
                return;

            try
            {
                // The callback passed to the provider parses Value rather than SelectedValues, so
                // a stored "A,B" selects A and B again once both keys appear in the rebuilt
                // LookupValues. Keys that aren't found are skipped, and keys already selected are
                // only hidden from the search list.
                await ParameterValueProvider.RefreshParameterValues(this, CancellationToken.None, null, () =>
                {
                    if (!string.IsNullOrEmpty(Value))
                    {
                        var keyValues = Value.Split(',');
                        foreach (var keyValue in keyValues)
                        {
                            // Each rebuild of LookupValues creates new instances, so the match is
                            // by KeyValue, not by reference.
                            var lookupValue = LookupValues.FirstOrDefault(lv => lv.KeyValue == keyValue);

                            if (lookupValue != null)
                            {
                                if (SelectedValues.Any(sv => sv.KeyValue == keyValue))
                                    lookupValue.IsSearchVisible = false;
                                else
                                    addSelectedItem(lookupValue);
                            }
                        }
                    }
                });
            }
            catch (Exception )
            {
            }
        }

        private void addSelectedItem(object? item)
        {
            if (item is LookupValueViewModel lookupValue)
            {
                // Every option is made visible again before clearing, so the replaced item returns
                // to the search list. In this mode, restoring "A,B" would keep only B, because
                // each add clears the selection first.
                if (IsOneToOne)
                {
                    foreach (var v in LookupValues)
                        v.IsSearchVisible = true;
                    SelectedValues.Clear();
                }
                // Adding fires the selection handler, which rewrites Value.
                SelectedValues.Add(lookupValue);
                lookupValue.IsSearchVisible = false;
                IsDropDownOpen = false;
                OnPropertyChanged(nameof(HasSelectedItems));
            }
        }

        private void removeSelectedItem(object? item)
        {
            if (item is LookupValueViewModel lookupValue)
            {
                SelectedValues.Remove(lookupValue);

                // Items selected before LookupValues was last rebuilt are different instances, so
                // the fallback finds the current option by key to make it visible again.
                if (LookupValues.Contains(lookupValue))
                {
                    lookupValue.IsSearchVisible = true;

                    OnPropertyChanged(nameof(HasSelectedItems));
                }
                else
                {
                    var foundLookupValue = LookupValues.FirstOrDefault(lv => lv.KeyValue == lookupValue.KeyValue);

                    if (foundLookupValue != null)
                    {
                        foundLookupValue.IsSearchVisible = true;
                        OnPropertyChanged(nameof(HasSelectedItems));
                    }
                }
            }
        }
    }
}
