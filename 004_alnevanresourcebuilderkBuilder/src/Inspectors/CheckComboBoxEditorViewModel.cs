/*
 * Edits a string property as a comma-separated set of checked entries picked from a list read off
 * another property of a source object. A change of Value rebuilds SelectedItems by splitting the
 * string. A selection change, from SelectionChangedCommand or from that rebuild, posts a pass to
 * the UI thread. The pass writes the joined selection back to Value, shows Default when nothing
 * else is checked, and sorts the list. Both directions share the _inChange flag so that neither
 * feeds back into the other.
 */
using Caliburn.Micro;
using Gemini.Framework;
using Gemini.Modules.Inspector;
using Gemini.Modules.Inspector.Inspectors;
using alnevan.resourcebuilder.kBuilder.Core;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;

namespace alnevan.resourcebuilder.kBuilder.Inspectors {
    public class CheckComboBoxEditorViewModel : EditorBase<string>, ILabelledInspector {
        /// <summary>
        /// Set only while the posted pass runs. It keeps a Value notification from rebuilding the
        /// selection, and it keeps a second pass from starting in the meantime.
        /// </summary>
        private bool _inChange=false;

        private BoundPropertyDescriptor ItemsBoundPropertyDescriptor { get; set; }

        public RelayCommand SelectionChangedCommand {
            get; private set;
        }
        /// <summary>
        /// When false, an empty selection clears Value to null instead of keeping Default or
        /// writing an empty string.
        /// </summary>
        public bool UseDefaultAsValue { get; set; } = true;

        public OwnerObservableCollection<string> SelectedItems { get; private set; }
        public string Default { get; private set; }
        public ObservableCollection<string> Items {
            get {
                // A fresh copy of the source sequence is built on each read, so the source must
                // hold a non-null sequence of strings.
                return new ObservableCollection<string>((System.Collections.Generic.IEnumerable<string>)ItemsBoundPropertyDescriptor.Value);
            }
        }
        public CheckComboBoxEditorViewModel(object source, Expression<Func<System.Collections.Generic.IEnumerable<string>>> sourcePropertyExpression, string @default = null)
            : this(source, ExpressionHelper.GetPropertyName(sourcePropertyExpression), @default) {
        }
        public CheckComboBoxEditorViewModel( object source, string sourcePropertyName, string @default = null) {
            Default = @default;
            this.SelectedItems = new OwnerObservableCollection<string>();
            this.ItemsBoundPropertyDescriptor = BoundPropertyDescriptor.FromProperty(source, sourcePropertyName);
            // Detached again in OnDispose so the source descriptor no longer holds and calls this
            // editor.
            this.ItemsBoundPropertyDescriptor.ValueChanged += ItemsBoundPropertyDescriptor_ValueChanged;
            this.SelectionChangedCommand = new RelayCommand(o =>
            {
                this.OnSelectionChanged();
            });
        }
        private void ItemsBoundPropertyDescriptor_ValueChanged(object sender, EventArgs e) {
            // Re-raises Items so the view reads a new copy whenever the source list changes.
            this.NotifyOfPropertyChange<ObservableCollection<string>>(() => this.Items);
        }
        protected override void OnDispose() {
            this.ItemsBoundPropertyDescriptor.ValueChanged -= ItemsBoundPropertyDescriptor_ValueChanged;
            base.OnDispose();
        }

        public override void NotifyOfPropertyChange([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null) {
            // Example: Value " b, a ,," gives SelectedItems [b, a], since pieces are trimmed and
            // blank ones dropped. A null Value leaves the selection empty before the pass runs.
            if(_inChange == false && propertyName == "Value") {
                this.SelectedItems.Clear();
                string[] values = this.Value?.Split(',');
                if(values == null) {
                    this.OnSelectionChanged();
                    return;
                }
                foreach(string val in values) {
                    string v = val.Trim();
                    if(v.Length > 0)
                        this.SelectedItems.Add(v);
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
                    if(!string.IsNullOrEmpty(this.Default))
                        this.SelectedItems.Remove(this.Default);

                    // Example with Default "none" and UseDefaultAsValue true: Value "none" leaves
                    // the selection empty after the removal, and because Value equals Default it
                    // is kept as is. Unchecking everything from Value "a" writes an empty string.
                    // The join uses the order from before sorting.
                    if(this.SelectedItems.Count > 0 || (UseDefaultAsValue && !string.IsNullOrEmpty(this.Value) && this.Value != this.Default)) {
                        this.Value = string.Join(",", this.SelectedItems);
                    } else if(!UseDefaultAsValue && Value != null) { 
                        this.Value = null;
                    }

                    // Default is shown as checked whenever nothing else is, which is why each pass
                    // removes it first.
                    if(this.SelectedItems.Count == 0 && !string.IsNullOrEmpty(this.Default))
                        this.SelectedItems.Add(this.Default);

                    if(this.SelectedItems.Count > 1) {
                        // Sorted with the default string comparer, and only when there are at
                        // least two entries.
                        var sorted = this.SelectedItems.OrderBy(i => i).ToArray();
                        this.SelectedItems.Clear();
                        this.SelectedItems.AddRange(sorted);
                    }
                }
                finally {
                    // Reset in finally so that an exception in the pass does not block all later
                    // passes.
                    _inChange = false;
                }
            });
        }
    }
}
