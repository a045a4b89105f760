/*
 * Offers a prompt whose answer is chosen from a list of items rather than typed. The chosen item
 * is copied into the inherited Input as its ToString text, so the base OK checks see the selection
 * as ordinary input. The first item starts out selected.
 */
using alnevan.resourcebuilder.kBuilder.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace alnevan.resourcebuilder.kBuilder.Shell
{
    public class PromptSelectionViewModel<T> : PromptViewModel
    {
        private T _selectedItem;
        private string _displayMemberPath;

        /// <summary>
        /// Filled once in the constructor from the supplied items; the setter is private.
        /// </summary>
        public OwnerObservableCollection<T> Items
        {
            get;
            private set;
        }

        public T SelectedItem
        {
            get => _selectedItem;

            set
            {
                // Example: null to null changes nothing; null to A, A to B, and A to null (when
                // A.Equals(null) is false) all store the new value and refresh Input.
                if (this._selectedItem == null &&
                    value != null || this._selectedItem?.Equals(value) == false)
                {
                    _selectedItem = value;
                    // Keeps Input in step with the selection; a null selection sets Input to null
                    // rather than empty.
                    this.Input = value?.ToString();

                    this.NotifyOfPropertyChange("SelectedItem");
                }
                ;
            }
        }

        public string DisplayMemberPath
        {
            get => _displayMemberPath;

            set
            {
                if (_displayMemberPath != value)
                {
                    _displayMemberPath = value;
                    this.NotifyOfPropertyChange("DisplayMemberPath");
                }
                ;
            }
        }

        /// <summary>
        /// Lets callers pass items inline; forwards to the enumerable overload.
        /// </summary>
        public PromptSelectionViewModel(params T[] items)
            : this((IEnumerable<T>)items)
        { }

        public PromptSelectionViewModel(IEnumerable<T> items)
        {
            if (items == null)
            {
                throw new ArgumentNullException(nameof(items));
            }

            this.Items = new OwnerObservableCollection<T>(items);
            // With no items, FirstOrDefault yields default(T), so there is no selection and Input
            // follows that.
            this.SelectedItem = items.FirstOrDefault();
            this.Input = SelectedItem?.ToString();
        }
    }
}
