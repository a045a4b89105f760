/*
 * Edits an enum as a set of bit flags, shown as a multi-select list of its positive members sorted
 * by name. Syncing runs both ways: a Value change rebuilds SelectedItems from the set bits, and
 * the selection-changed command ORs the selected members back into Value. The _inChange flag keeps
 * the two directions apart, so one update does not set off the other.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using alnevan.resourcebuilder.kBuilder.Core;
using Caliburn.Micro;
using Gemini.Framework;
using Gemini.Modules.Inspector.Inspectors;
using System;
using System.Collections.Generic;

namespace alnevan.resourcebuilder.kBuilder.Inspectors
{
    /// <summary>
    /// One selectable list entry that pairs an enum member with its name; ToString returns the name
    /// for display.
    /// </summary>
    public class EnumFlagsValueViewModel<TEnum> : PropertyChangedBase
    {
        public TEnum Value { get; set; }
        public string Text { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }

    public class EnumFlagsEditorViewModel<TEnum> : EditorBase<TEnum>, ILabelledInspector
    {
        /// <summary>
        /// True while OnSelectionChanged writes Value, so the Value notification that follows does
        /// not rebuild the selection being read.
        /// </summary>
        private bool _inChange = false;
        private readonly ObservableCollection<EnumFlagsValueViewModel<TEnum>> _items;
        public ObservableCollection<EnumFlagsValueViewModel<TEnum>> Items => _items;
        public OwnerObservableCollection<EnumFlagsValueViewModel<TEnum>> SelectedItems { get; private set; }
        public RelayCommand SelectionChangedCommand { get; private set; }

        public EnumFlagsEditorViewModel()
        {
            SelectedItems = new OwnerObservableCollection<EnumFlagsValueViewModel<TEnum>>();

            // Zero and negative members are left out because HasFlag of zero is true for every
            // value; the int unboxing needs an int-backed enum.
            _items = new ObservableCollection<EnumFlagsValueViewModel<TEnum>>(Enum.GetValues(typeof(TEnum)).Cast<TEnum>().Where(x => (int)(object)x > 0).Select(x => new EnumFlagsValueViewModel<TEnum>() { Value = x, Text = System.Enum.GetName(typeof(TEnum), x) }).OrderBy(i => i.Text));

            SelectionChangedCommand = new RelayCommand(o => OnSelectionChanged());
        }

        public override void NotifyOfPropertyChange([CallerMemberName] string propertyName = null)
        {
            if (!_inChange && propertyName == "Value")
            {
                this.SelectedItems.Clear();
                foreach (EnumFlagsValueViewModel<TEnum> item in this.Items)
                {
                    // Example with A=1, B=2, C=4 and Value 5: A and C pass HasFlag, but B does
                    // not.
                    if (((System.Enum)(object)Value!).HasFlag((System.Enum)(object)item.Value!))
                    {
                        SelectedItems.Add(item);
                    }
                }
            }

            base.NotifyOfPropertyChange(propertyName);
        }

        private void OnSelectionChanged()
        {
            if ( _inChange ){ 
                return;
            }

            Execute.BeginOnUIThread(() =>
            {
                _inChange = true;
                try
                {
                    int i = 0;
                    foreach (EnumFlagsValueViewModel<TEnum> value in SelectedItems)
                    {
                        // Selecting B (2) and C (4) gives 6; an empty selection gives 0.
                        i |= (int)(object)value.Value;
                    }

                    Value = (TEnum)(object)i;

                    var orderedValues = SelectedItems.OrderBy(i => i.Text).ToArray();

                    SelectedItems.Clear();
                    SelectedItems.AddRange(orderedValues);
                }
                finally
                {
                    _inChange = false;
                }
            });
        }
    }
}
