/*
 * Provides combo box editors whose item list comes from one of three sources: a fixed sequence, a
 * callback, or a property read from a source object. Items builds a new collection on every read
 * from whichever source is set, optionally with an empty entry in front. Change notifications for
 * Items are raised when the source property changes or when a refresh property on another view
 * model changes. IncludeEmpty and WithRefresh return the editor so they can be chained after
 * construction, and OnDispose detaches the handlers that were attached. The one-type-argument
 * class offers only the sequence and callback constructors.
 */
using Gemini.Modules.Inspector;
using Gemini.Modules.Inspector.Inspectors;
using Gemini.Modules.Inspector.Util;
using alnevan.resourcebuilder.kBuilder.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Data;

namespace alnevan.resourcebuilder.kBuilder.Inspectors {
    /// <summary>
    /// Fixes the source property type to IEnumerable&lt;TValue&gt; and makes the protected sequence
    /// and callback constructors public.
    /// </summary>
    public class ComboBoxEditorViewModel<TValue> : ComboBoxEditorViewModel<TValue, IEnumerable<TValue>> {
        public ComboBoxEditorViewModel(IEnumerable<TValue> provider, IValueConverter converter = null)
            : base(provider, converter) {
        }
        public ComboBoxEditorViewModel(Func<IEnumerable<TValue>> provider, IValueConverter converter = null)
            : base(provider, converter) {
        }
    }
    public class ComboBoxEditorViewModel<TValue, TSourceProperty> : EditorBase<TValue>, ILabelledInspector, IProvideConverter {
        private BoundPropertyDescriptor _propertyDescriptor;
        /// <summary>
        /// Set only by IncludeEmpty, together with DefaultEmpty.
        /// </summary>
        private bool ProvideEmpty { get; set; }
        private IEnumerable<TValue> DefaultEmpty { get; set; }

        private BoundPropertyDescriptor ItemsBoundPropertyDescriptor { get; set; }
        /// <summary>
        /// Each constructor sets at most one of _provider, _providerFunc and
        /// ItemsBoundPropertyDescriptor.
        /// </summary>
        private IEnumerable<TValue> _provider;
        private Func<IEnumerable<TValue>> _providerFunc;

        /// <summary>
        /// Gets a value indicating whether this instance has items visible in the combo box.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance has items; otherwise, <c>false</c>.
        /// </value>
        public bool HasVisibleItems {
            get {
                return true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this combo box is loading items.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is loading; otherwise, <c>false</c>.
        /// </value>
        public bool IsLoading {
            get {
                return false;
            }
        }

        public ObservableCollection<TValue> Items {
            get {
                // A callback is invoked again on every read, so a refresh picks up new items. If
                // none of the three sources is set, the list is empty.
                var items = _provider ?? _providerFunc?.Invoke() ?? (IEnumerable<TValue>)this.ItemsBoundPropertyDescriptor?.Value ?? Enumerable.Empty<TValue>();

                // Precedence is the fixed sequence first, then the callback, then the source
                // property. Example with IncludeEmpty: string items [a, b] become ["", a, b], and
                // int items [3, 5] become [0, 3, 5].
                if(ProvideEmpty) {
                    return new ObservableCollection<TValue>(DefaultEmpty.Concat(items));
                }

                return new ObservableCollection<TValue>(items);
            }
        }
        /// <summary>
        /// Held for IProvideConverter. Every constructor sets it, and it is null when no converter
        /// is passed.
        /// </summary>
        public IValueConverter Converter { get; private set; }

        public ComboBoxEditorViewModel(object source, Expression<Func<TSourceProperty>> sourcePropertyExpression, IValueConverter converter = null)
            : this(source, ExpressionHelper.GetPropertyName(sourcePropertyExpression), converter) {
        }
        public ComboBoxEditorViewModel(object source, string sourcePropertyName, IValueConverter converter = null) {
            // With a null source no descriptor is created, so Items is empty.
            this.Converter = converter;
            if(source == null)
                return;
            this.ItemsBoundPropertyDescriptor = BoundPropertyDescriptor.FromProperty(source, sourcePropertyName);
            this.ItemsBoundPropertyDescriptor.ValueChanged += ItemsBoundPropertyDescriptor_ValueChanged;
        }
        protected ComboBoxEditorViewModel(IEnumerable<TValue> provider, IValueConverter converter = null) {
            _provider = provider;
            this.Converter = converter;
        }
        protected ComboBoxEditorViewModel(Func<IEnumerable<TValue>> provider, IValueConverter converter = null) {
            _providerFunc = provider;
            this.Converter = converter;
        }
        public ComboBoxEditorViewModel<TValue, TSourceProperty> IncludeEmpty() {
            ProvideEmpty = true;
            // For strings the empty entry is string.Empty rather than null; other types get their
            // default value.
            DefaultEmpty = new TValue[] { typeof(TValue) == typeof(string) ? (TValue)(object)string.Empty : default };
            return this;
        }
        /// <summary>
        /// Re-raises Items whenever the named string property of the given view model changes, so a
        /// callback provider is invoked again. The descriptor is kept so that OnDispose can detach
        /// the handler.
        /// </summary>
        public ComboBoxEditorViewModel<TValue, TSourceProperty> WithRefresh<TViewModel>(TViewModel instance, Expression<Func<TViewModel, String>> propertyExpression) where TViewModel : ViewModel {
            var propertyName = ExpressionUtility.GetPropertyName(propertyExpression);
            _propertyDescriptor = BoundPropertyDescriptor.FromProperty(instance, propertyName);
            _propertyDescriptor.ValueChanged += OnRefresh;
            return this;
        }
        /// <summary>
        /// Same as the expression overload, but takes the property name directly.
        /// </summary>
        public ComboBoxEditorViewModel<TValue, TSourceProperty> WithRefresh<TViewModel>(TViewModel instance, string propertyName) where TViewModel : ViewModel {
            _propertyDescriptor = BoundPropertyDescriptor.FromProperty(instance, propertyName);
            _propertyDescriptor.ValueChanged += OnRefresh;
            return this;
        }

        private void OnRefresh(object sender, EventArgs e) {
            this.NotifyOfPropertyChange(() => Items);
        }
        private void ItemsBoundPropertyDescriptor_ValueChanged(object sender, EventArgs e) {
            this.NotifyOfPropertyChange(() => Items);
        }
        protected override void OnDispose() {
            // Either descriptor can be null. The provider constructors and a null source create no
            // items descriptor, and WithRefresh is optional.
            if(this.ItemsBoundPropertyDescriptor != null)
                this.ItemsBoundPropertyDescriptor.ValueChanged -= ItemsBoundPropertyDescriptor_ValueChanged;
            if(_propertyDescriptor != null)
                _propertyDescriptor.ValueChanged -= OnRefresh;
            base.OnDispose();
        }
    }
}
