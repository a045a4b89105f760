/*
 * Combo box editor whose items come from a property of a source object, with an add action that
 * the view can call to create a new entry. Add runs the action and then raises a change for Items.
 * A change of the source property raises it as well, so in either case the list is rebuilt from
 * the source. IncludeEmpty puts an empty entry at the front of the list.
 */
using Gemini.Modules.Inspector;
using Gemini.Modules.Inspector.Inspectors;
using alnevan.resourcebuilder.kBuilder.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Data;

namespace alnevan.resourcebuilder.kBuilder.Inspectors {
    public class ComboBoxWithAddEditorViewModel<TValue, TSourceProperty> : EditorBase<TValue>, ILabelledInspector, IProvideConverter {
        private bool ProvideEmpty { get; set; }

        private Action AddAction { get; set; }
        private IEnumerable<TValue> DefaultEmpty { get; set; }

        private BoundPropertyDescriptor ItemsBoundPropertyDescriptor { get; set; }

        public ObservableCollection<TValue> Items {
            get {
                // The source must hold a non-null sequence, and a new collection is built from it
                // on each read.
                var items = (IEnumerable<TValue>)this.ItemsBoundPropertyDescriptor.Value;

                if(ProvideEmpty) {
                    return new ObservableCollection<TValue>(DefaultEmpty.Concat(items));
                }

                return new ObservableCollection<TValue>(items);
            }
        }
        public IValueConverter Converter { get; private set; }

        public ComboBoxWithAddEditorViewModel(object source, Expression<Func<TSourceProperty>> sourcePropertyExpression, Action addAction, IValueConverter converter = null) {
            AddAction = addAction;
            string sourcePropertyName = ExpressionHelper.GetPropertyName(sourcePropertyExpression);
            this.ItemsBoundPropertyDescriptor = BoundPropertyDescriptor.FromProperty(source, sourcePropertyName);
            this.ItemsBoundPropertyDescriptor.ValueChanged += ItemsBoundPropertyDescriptor_ValueChanged;
            this.Converter = converter;
        }
        public ComboBoxWithAddEditorViewModel<TValue, TSourceProperty> IncludeEmpty() {
            ProvideEmpty = true;
            // The entry is string.Empty for strings and the default value for other types, for
            // example 0 for int.
            DefaultEmpty = new TValue[] { typeof(TValue) == typeof(string) ? (TValue)(object)string.Empty : default };
            return this;
        }
        public void Add() {
            // The action may be null. Items is re-raised even then, so the view reads the source
            // again.
            AddAction?.Invoke();
            this.NotifyOfPropertyChange(() => Items);
        }
        private void ItemsBoundPropertyDescriptor_ValueChanged(object sender, EventArgs e) {
            this.NotifyOfPropertyChange(() => Items);
        }
        protected override void OnDispose() {
            this.ItemsBoundPropertyDescriptor.ValueChanged -= ItemsBoundPropertyDescriptor_ValueChanged;
            base.OnDispose();
        }
    }
}
