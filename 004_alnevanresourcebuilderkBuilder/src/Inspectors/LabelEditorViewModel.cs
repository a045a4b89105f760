/*
 * Edits a string property by choosing from a list read from another object's property, and shows
 * the label text that the chosen key resolves to. The list comes through a BoundPropertyDescriptor
 * whose ValueChanged event re-raises Items. A change to Value re-raises LabelValue and
 * IsShortcutEnabled. An optional converter maps Value to the key used for every label lookup, and
 * Shortcut selects the matching app label in the tree.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Data;
using Caliburn.Micro;
using Gemini.Modules.Inspector;
using Gemini.Modules.Inspector.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App;
using alnevan.resourcebuilder.kBuilder.Core;
using System.Collections.Generic;
using System.Linq;
using alnevan.resourcebuilder.kBuilder.Services;
using alnevan.galnelio.culture;
using System.Globalization;

namespace alnevan.resourcebuilder.kBuilder.Inspectors
{
    public class LabelEditorViewModel<TSourceProperty> : EditorBase<string>, ILabelledInspector, IProvideConverter
    {
        private AppViewModel App { get; set; }
        private ApplicationService ApplicationService { get; set; }
        private bool ProvideEmpty { get; set; }
        private Action AddAction { get; set; }
        private IEnumerable<string> DefaultEmpty { get; set; }
        private BoundPropertyDescriptor ItemsBoundPropertyDescriptor { get; set; }
        public bool HasVisibleItems => true;
        public bool IsLoading => false;
        /// <summary>
        /// IncludeEmpty prepends one empty string so a blank choice is offered; the source property
        /// must hold an IEnumerable&lt;string&gt;.
        /// </summary>
        public IEnumerable<string> Items => ProvideEmpty ? DefaultEmpty.Concat((IEnumerable<string>)ItemsBoundPropertyDescriptor.Value) : (IEnumerable<string>)ItemsBoundPropertyDescriptor.Value;
        public string LabelValue
        {
            get
            {
                if (string.IsNullOrEmpty(Value))
                {
                    return null;
                }

                // Looks the key up first in the app resources' default-culture labels, then in the
                // imported culture labels, and returns the Value of the first label whose Key
                // matches, or null if none does.
                var converted = GetConvertedValue();
                var allLabels = ApplicationService.GetImportedCultureLabels(App.ImportCultures, AppViewModel.DefaultCultureCode);
                return ApplicationService.GetResourcesForApp(App.Resource, a => a.Cultures.Cultures.FirstOrDefault(c => c.Code == AppViewModel.DefaultCultureCode)?.Labels)
                                         .Select(l => l.Resource.Value)
                                         .Union(allLabels)
                                         .FirstOrDefault(l => l.Key == converted)?.Value;
            }
        }
        public bool IsShortcutEnabled
        {
            get
            {
                if (string.IsNullOrEmpty(Value))
                {
                    return false;
                }

                var converted = GetConvertedValue();
                // Only labels defined on the app itself count here, unlike LabelValue, which also
                // searches resources and imported cultures.
                return App.Labels.Any(l => l.Key == converted);
            }
        }

        public IValueConverter Converter { get; private set; }

        /// <summary>
        /// Resolves the property name from the expression and delegates to the string-based
        /// constructor.
        /// </summary>
        public LabelEditorViewModel(AppViewModel app, object source, Expression<Func<TSourceProperty>> sourcePropertyExpression, Action addAction, IValueConverter converter = null) : this(app, source, sourcePropertyExpression.GetPropertyName(), addAction, converter)
        {

        }

        public LabelEditorViewModel(AppViewModel app, object source, string sourcePropertyName, Action addAction, IValueConverter converter = null)
        {
            App = app;
            ApplicationService = IoC.Get<ApplicationService>();
            AddAction = addAction;
            ItemsBoundPropertyDescriptor = BoundPropertyDescriptor.FromProperty(source, sourcePropertyName);
            ItemsBoundPropertyDescriptor.ValueChanged += ItemsBoundPropertyDescriptor_ValueChanged;
            Converter = converter;

            // LabelValue and IsShortcutEnabled are computed from Value, so bindings to them are
            // refreshed whenever Value changes.
            PropertyChanged += (s, a) =>
            {
                if (a.PropertyName == nameof(Value))
                {
                    NotifyOfPropertyChange(nameof(IsShortcutEnabled));
                    NotifyOfPropertyChange(nameof(LabelValue));
                }
            };
        }

        public LabelEditorViewModel<TSourceProperty> IncludeEmpty()
        {
            ProvideEmpty = true;
            DefaultEmpty = new[] { string.Empty };

            return this;
        }

        public void Add()
        {
            AddAction?.Invoke();
            // Re-raises Items so that a list changed by the add action is read again.
            NotifyOfPropertyChange(() => Items);
        }

        public void Shortcut()
        {
            var converted = GetConvertedValue();
            var matchingLabel = App.Labels.FirstOrDefault(l => l.Key == converted);
            if (matchingLabel != null)
            {
                // Does nothing when no app label has the converted key.
                matchingLabel.TreeIsSelected = true;
            }
        }

        private string GetConvertedValue()
        {
            // Falls back to the raw Value when there is no converter or the converter returns
            // null; a converter must produce a string.
            return (string)(Converter?.Convert(Value, typeof(string), null, CultureInfo.CurrentCulture) ?? Value);
        }

        private void ItemsBoundPropertyDescriptor_ValueChanged(object sender, EventArgs e)
        {
            NotifyOfPropertyChange(nameof(Items));
        }

        protected override void OnDispose()
        {
            // Unsubscribes so the source descriptor holds no reference to this disposed editor and
            // stops raising Items on it.
            ItemsBoundPropertyDescriptor.ValueChanged -= ItemsBoundPropertyDescriptor_ValueChanged;

            base.OnDispose();
        }
    }
}
