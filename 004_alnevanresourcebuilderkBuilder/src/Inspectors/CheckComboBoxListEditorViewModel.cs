/*
 * Edits a sequence-valued property by checking entries in a list of display/value pairs. Changes
 * are applied through add and remove callbacks instead of by assigning Value. A change of Value
 * maps its items onto matching list entries to rebuild SelectedItems. A selection change, from
 * SelectionChangedCommand or from that rebuild, posts a pass to the UI thread. The pass removes
 * every current value through the remove callback, adds every selected one through the add
 * callback, and sorts the list by display text. _inChange keeps the two directions apart, and
 * _initializing lets the pass after a new binding skip the callbacks.
 */
using Caliburn.Micro;
using Gemini.Framework;
using Gemini.Modules.Inspector;
using Gemini.Modules.Inspector.Inspectors;
using alnevan.resourcebuilder.kBuilder.Core;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;

namespace alnevan.resourcebuilder.kBuilder.Inspectors {
    public class CheckComboBoxListEditorViewModel<T> : EditorBase<IEnumerable<T>>, ILabelledInspector {
        /// <summary>
        /// Set when the bound property changes and cleared at the end of the next pass. That pass
        /// therefore only sorts the selection and does not call the callbacks.
        /// </summary>
        private bool _initializing = false;
        private bool _inChange = false;
        #region DisplayValue
        /// <summary>
        /// Pairs the text shown in the list with the value handed to the callbacks. Equality and
        /// hash use only Value, so two entries with equal values but different text compare equal.
        /// </summary>
        public sealed class DisplayValue<TValue> : PropertyChangedBase {
			public string Display { get; private set; }
			public TValue Value { get; private set; }
            public DisplayValue(string display, TValue value) {
                this.Display = display;
                this.Value = value;
            }
            public override string ToString() {
                return this.Display;
            }
            public override int GetHashCode() {
                return Value.GetHashCode();
            }
            public override bool Equals(object obj) {
                DisplayValue<TValue> dv = obj as DisplayValue<TValue>;
                if(dv == null)
                    return false;
                return this.Value.Equals(dv.Value);
            }
        }
        #endregion

        private BoundPropertyDescriptor ItemsBoundPropertyDescriptor { get; set; }

        public RelayCommand SelectionChangedCommand {
            get; private set;
        }

        /// <summary>
        /// Called by each selection pass that is not initializing; IsReadOnly reports true while
        /// either is null.
        /// </summary>
        private Action<T> OnAdd = null;
        private Action<T> OnRemove = null;

        public OwnerObservableCollection<DisplayValue<T>> SelectedItems { get; private set; }
        public string Default { get; private set; }
        public ObservableCollection<DisplayValue<T>> Items {
            get {
                // A fresh copy of the source sequence is built on each read, so the source must
                // hold a non-null sequence of these pairs.
                return new ObservableCollection<DisplayValue<T>>(((IEnumerable<DisplayValue<T>>)this.ItemsBoundPropertyDescriptor.Value));
            }
        }

        public override bool IsReadOnly {
            get {
                // The callbacks make the edits, so the editor counts as read-only only when a
                // callback is missing, even over a property without a setter.
                return OnAdd == null || OnRemove == null;
            }
        }

        public CheckComboBoxListEditorViewModel(object source, Expression<Func<IEnumerable<DisplayValue<T>>>> sourcePropertyExpression, Action<T> onAdd, Action<T> onRemove, string @default = null) {
            Default = @default;
            OnAdd = onAdd;
            OnRemove = onRemove;
            this.SelectedItems = new OwnerObservableCollection<DisplayValue<T>>();
            string sourcePropertyName = ExpressionHelper.GetPropertyName(sourcePropertyExpression);
            this.ItemsBoundPropertyDescriptor = BoundPropertyDescriptor.FromProperty(source, sourcePropertyName);
            this.ItemsBoundPropertyDescriptor.ValueChanged += ItemsBoundPropertyDescriptor_ValueChanged;
            this.SelectionChangedCommand = new RelayCommand(o =>
            {
                this.OnSelectionChanged();
            });
        }
        private void ItemsBoundPropertyDescriptor_ValueChanged(object sender, EventArgs e) {
            this.NotifyOfPropertyChange<ObservableCollection<DisplayValue<T>>>(() => this.Items);
        }
        protected override void OnDispose() {
            this.ItemsBoundPropertyDescriptor.ValueChanged -= ItemsBoundPropertyDescriptor_ValueChanged;
            base.OnDispose();
        }

        protected override void OnBoundPropertyDescriptorChanged() {
            // Set before the base call, so a selection pass triggered by rebinding does not push
            // the newly bound values back through the callbacks.
            _initializing = true;
            base.OnBoundPropertyDescriptorChanged();
        }

        public override void NotifyOfPropertyChange([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null) {
            if(_inChange == false && propertyName == "Value") {
                this.SelectedItems.Clear();
                if(this.Value == null) {
                    this.OnSelectionChanged();
                    return;
                }
                foreach(var value in this.Value) {
                    // Values with no entry whose Value is equal are skipped. Example: entries
                    // (Beta, 2) and (Alpha, 1) with Value [2, 3] give SelectedItems [Beta].
                    var displayValue = this.Items.FirstOrDefault(i => i.Value.Equals(value));
                    if(displayValue != null)
                        this.SelectedItems.Add(displayValue);
                }
                this.OnSelectionChanged();
            }
            base.NotifyOfPropertyChange(propertyName);
        }
        private void OnSelectionChanged() {

            if(_inChange)
                return;

            Execute.BeginOnUIThread(() => {
                _inChange = true;
                try {
                    // Continuing the example outside initialization, the calls are OnRemove(2),
                    // OnRemove(3), then OnAdd(2), so a value with no list entry is removed from
                    // the source. The snapshot is taken with ToArray because the callbacks may
                    // change the collection behind Value while it is being enumerated.
                    if(!_initializing) {
                        if(this.Value != null)
                            foreach(var item in this.Value.ToArray())
                                this.OnRemove(item);

                        foreach(var item in this.SelectedItems)
                            this.OnAdd(item.Value);
                    }
                    // Sorted by Display with the default string comparer, so (Alpha, 1) would come
                    // before (Beta, 2).
                    var sorted = this.SelectedItems.OrderBy(i => i.Display).ToArray();
                    this.SelectedItems.Clear();
                    this.SelectedItems.AddRange(sorted);
                    // Cleared only once a full pass has run, so every later selection change goes
                    // through the callbacks.
                    _initializing = false;
                }
                finally {
                    // Reset in finally so that an exception in a callback does not block all later
                    // passes.
                    _inChange = false;
                }
            });
        }
    }
}
