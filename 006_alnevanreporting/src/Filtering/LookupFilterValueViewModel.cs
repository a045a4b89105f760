/*
 * Edits a lookup filter. The comparison, lookup list and comma-joined key string are read from and
 * written to the wrapped LookupFilterValue. Loading passes this instance to the parent's
 * FilterValuesProvider. Any change to Values rebuilds LookupValues as selectable tags, and any
 * change to SelectedValues rewrites Value. When loading completes, the keys already in Value are
 * matched to tags and selected again. Comparisons that allow only one key keep the selection down
 * to one tag.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using alnevan.galnelio.reporting.filtering;
using alnevan.galnelio.utility;
using alnevan.galnelio.workspace;

namespace alnevan.reporting.Filtering
{
    public sealed class LookupFilterValueViewModel : FilterValueViewModel
    {
        private ObservableCollection<LookupValueViewModel> _lookupValues;
        private ObservableCollection<LookupValueViewModel> _selectedValues;
        private bool _isDropDownOpen;
        /// <summary>
        /// The cast holds because the constructor swaps a null argument for a new
        /// LookupFilterValue.
        /// </summary>
        public LookupFilterValue LookupFilterValue => (LookupFilterValue)FilterValue;

        public ICommand AddSelectedItemCommand { get; }
        public ICommand RemoveSelectedItemCommand { get; }

        public bool IsBusy => false;

        public LookupFilterValue.LookupFilterComparison Comparison
        {
            get => LookupFilterValue.Comparison();
            // The value is written only when it changes, and the dependent visibility and
            // cardinality properties are notified along with it.
            set
            {
                if (!LookupFilterValue.Comparison().Equals(value))
                {
                    LookupFilterValue.Comparison(value);
                    OnPropertyChanged(nameof(Comparison));
                    OnPropertyChanged(nameof(IsOneToOne));
                    OnPropertyChanged(nameof(ShouldShowValue));
                    OnPropertyChanged(nameof(ShouldShowTagBox));

                    // Remove all other keyValues but the first one when switch to IsIs or IsNot.
                    if (IsOneToOne && Value != null)
                    {
                        // Each removal raises CollectionChanged, which rewrites Value. Removing
                        // index 1 repeatedly keeps the first tag, so selected keys "A,B,C" become
                        // "A".
                        while (SelectedValues.Count > 1)
                        {
                            removeSelectedItem(SelectedValues[1]);
                        }
                        // This trims Value when no tags were selected. For example, "A,B" becomes
                        // "A". A leading comma gives index 0, which is not trimmed.
                        var idx = Value.IndexOf(',');
                        if (idx > 0)
                        {
                            Value = Value.Substring(0, idx);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The tag box is hidden for the emptiness checks and for StartsWith and EndsWith.
        /// </summary>
        public bool ShouldShowTagBox =>
            Comparison != LookupFilterValue.LookupFilterComparison.IsEmpty &&
            Comparison != LookupFilterValue.LookupFilterComparison.IsNotEmpty &&
            Comparison != LookupFilterValue.LookupFilterComparison.EndsWith &&
            Comparison != LookupFilterValue.LookupFilterComparison.StartsWith;

        /// <summary>
        /// This is true only for StartsWith and EndsWith, so it and ShouldShowTagBox are never both
        /// true, and both are false for IsEmpty and IsNotEmpty.
        /// </summary>
        public bool ShouldShowValue =>
            Comparison != LookupFilterValue.LookupFilterComparison.IsEmpty &&
            Comparison != LookupFilterValue.LookupFilterComparison.IsNotEmpty &&
            (Comparison == LookupFilterValue.LookupFilterComparison.EndsWith || Comparison == LookupFilterValue.LookupFilterComparison.StartsWith);

        /// <summary>
        /// Only IsInList and ContainsAll accept several keys; every other comparison allows a
        /// single selection.
        /// </summary>
        public bool IsOneToOne => Comparison != LookupFilterValue.LookupFilterComparison.IsInList && Comparison != LookupFilterValue.LookupFilterComparison.ContainsAll;

        public string LookupList
        {
            get => LookupFilterValue.LookupList();
            set
            {
                if (LookupFilterValue.LookupList() != value)
                {
                    LookupFilterValue.LookupList(value);
                    // The reload is not awaited. It clears Values and runs up to its first await
                    // before the change notification below is raised.
                    _ = LoadValues().CaptureContinuation();
                    OnPropertyChanged(nameof(LookupList));
                }
            }
        }

        public ObservableCollection<string> Values { get; }

        public ObservableCollection<LookupValueViewModel> LookupValues
        {
            get => _lookupValues;
            set
            {
                _lookupValues = value;
                OnPropertyChanged(nameof(LookupValues));
            }
        }

        /// <summary>
        /// Unsubscribing keeps a replaced collection from rewriting Value. The new value must not
        /// be null, because the handler is attached to it directly.
        /// </summary>
        public ObservableCollection<LookupValueViewModel> SelectedValues
        {
            get => _selectedValues;
            set
            {
                if (_selectedValues != null)
                {
                    _selectedValues.CollectionChanged -= _selectedValues_CollectionChanged;
                }
                _selectedValues = value;
                _selectedValues.CollectionChanged += _selectedValues_CollectionChanged;
                OnPropertyChanged(nameof(SelectedValues));
                OnPropertyChanged(nameof(Value));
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

        private void _selectedValues_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Keys are joined in selection order, so tags "7" and "12" give "7,12". An empty
            // selection gives an empty string, not null.
            if (_selectedValues?.Any() == true)
            {
                Value = string.Join(",", _selectedValues.Select(v => v.KeyValue));
            }
            else
            {
                Value = string.Empty;
            }
        }

        public string Value
        {
            // Holds the raw comma-separated keys, and notifies only when the string actually
            // changes.
            get => LookupFilterValue.Value();
            set
            {
                if (LookupFilterValue.Value() != value)
                {
                    LookupFilterValue.Value(value);
                    OnPropertyChanged(nameof(Value));
                }
            }
        }

        public LookupFilterValueViewModel(DataFilterItemViewModel parent, LookupFilterValue lookupFilterValue = null) : base(parent, lookupFilterValue ?? new LookupFilterValue())
        {
            Values = new ObservableCollection<string>();
            LookupValues = new ObservableCollection<LookupValueViewModel>();
            // The provider loads the keys into Values; each one is offered as a tag to pick.
            Values.CollectionChanged += (s, e) => LookupValues = new ObservableCollection<LookupValueViewModel>(Values.Select(v => new LookupValueViewModel { KeyValue = v, Value = v }));
            // Assigning through the property attaches the handler that keeps Value in step with
            // the selection.
            SelectedValues = new ObservableCollection<LookupValueViewModel>();

            _ = LoadValues().CaptureContinuation();

            AddSelectedItemCommand = new RelayCommand(addSelectedItem);
            RemoveSelectedItemCommand = new RelayCommand(removeSelectedItem);

        }

        private async Task LoadValues()
        {
            // Clearing first means an empty or changed lookup list leaves no stale keys. When no
            // list is set, loading stops with no values.
            Values.Clear();

            if (string.IsNullOrEmpty(LookupList))
                return;

            try
            {
                await Parent.FilterValuesProvider.RefreshFilterValues(this, CancellationToken.None, onCompletion: () =>
                {
                    if (!string.IsNullOrEmpty(Value)) // Since there is no two way sync from tree view on lookup item (like selecting "Candidate" from Lookup list "OBJECTS") to DropDown of Lookup,
                                                      // we have to use the initial Value from filter settings to finish the two way sync.
                    {
                        // Value is split once, up front, because each addSelectedItem rewrites
                        // Value. Keys with no matching tag are skipped, and once a match is
                        // selected they drop out of Value: with "A,X" and only tag A, Value ends
                        // as "A".
                        string[] keyValues = Value.Split(',');
                        foreach (var value in keyValues)
                        {
                            var lookupValue = LookupValues.FirstOrDefault(lv => lv.KeyValue == value);
                            if (lookupValue != null)
                            {
                                addSelectedItem(lookupValue);
                            }
                        }
                    }
                });

            }
            catch
            {
                // return if lookup is cancelled.
            }
        }

        /// <summary>
        /// Items that are not tags are ignored. In single-key mode every tag is shown again and the
        /// selection is cleared, so the replaced tag comes back to the list. The chosen tag is then
        /// hidden from search and the drop-down closes.
        /// </summary>
        private void addSelectedItem(object item)
        {
            if (item is LookupValueViewModel itemView)
            {
                if (IsOneToOne)
                {
                    foreach (var lookupValue in LookupValues)
                    {
                        lookupValue.IsSearchVisible = true;
                    }
                    SelectedValues.Clear();
                }

                SelectedValues.Add(itemView);
                itemView.IsSearchVisible = false;
                IsDropDownOpen = false;
            }
        }

        private void removeSelectedItem(object item)
        {
            if (item is LookupValueViewModel itemView)
            {
                SelectedValues.Remove(itemView);
                // If the tag list was rebuilt since selection, the removed instance is no longer
                // in it, so the matching tag is found by key and shown again.
                if (LookupValues.Contains(itemView))
                {
                    itemView.IsSearchVisible = true;
                }
                else
                {
                    var lookupValue = LookupValues.FirstOrDefault(lv => lv.KeyValue == itemView.KeyValue);
                    if (lookupValue != null)
                    {
                        lookupValue.IsSearchVisible = true;
                    }
                }
            }
        }
    }
}
