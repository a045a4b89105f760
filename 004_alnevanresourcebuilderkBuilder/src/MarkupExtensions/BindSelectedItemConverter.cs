/*
 * A markup extension that binds a Selector's SelectedItem using a binding written in XAML, but
 * with a converter taken from the root element's DataContext. ProvideValue returns null, so
 * nothing is assigned while the XAML is parsed; instead it attaches a DataContextChanged handler
 * to the XAML root. Each time that DataContext changes, the handler clears the existing
 * SelectedItem binding on the target object. When the new DataContext is not null, it then sets a
 * copy of the stored binding whose Converter is the one exposed by the DataContext as
 * IProvideConverter.
 */
using alnevan.resourcebuilder.kBuilder.Inspectors;

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Markup;
using System.Xaml;

namespace alnevan.resourcebuilder.kBuilder.MarkupExtensions
{
    public sealed class BindSelectedItemConverter : MarkupExtension
    {
        /// <summary>
        /// Template binding from the XAML; it is never applied directly, only copied with a
        /// different converter.
        /// </summary>
        private Binding SelectedItemBinding { get; set; }

        public BindSelectedItemConverter(Binding selectedItemBinding)
        {
            SelectedItemBinding = selectedItemBinding;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            IRootObjectProvider root = (IRootObjectProvider)serviceProvider.GetService(typeof(IRootObjectProvider));
            IProvideValueTarget target = (IProvideValueTarget)serviceProvider.GetService(typeof(IProvideValueTarget));

            // We need these to do our magic
            if (root == null || target == null)
                return null;

            FrameworkElement rootElement = root.RootObject as FrameworkElement;
            object assignTargetObject = target.TargetObject;

            if (rootElement == null)
                return null;

            // The binding is applied only from this handler, so it follows DataContext changes
            // raised after the XAML is loaded.
            rootElement.DataContextChanged += (s, e) =>
            {
                // Clearing first removes the binding built for the previous DataContext, so a null
                // DataContext leaves SelectedItem unbound.
                BindingOperations.ClearBinding(assignTargetObject as DependencyObject, Selector.SelectedItemProperty);

                if (rootElement.DataContext == null)
                    return;
                else
                {
                    IProvideConverter p = rootElement.DataContext as IProvideConverter;

                    // The DataContext is expected to implement IProvideConverter; a copy of the Binding
                    // is made with the new converter.
                    Binding binding = CopyBinding(SelectedItemBinding, p.Converter);

                    BindingOperations.SetBinding(assignTargetObject as DependencyObject, Selector.SelectedItemProperty, binding);
                }
            };

            return null;
        }

        /// <summary>
        /// Builds a new Binding that carries the source's settings but uses the given converter.
        /// Only one of ElementName, RelativeSource and Source is copied, checked in that order,
        /// because WPF rejects a Binding with more than one source set.
        /// </summary>
        private static Binding CopyBinding(Binding source, IValueConverter converter)
        {
            Binding copy = new Binding
            {
                Path = source.Path,
                XPath = source.XPath,
                Mode = source.Mode,
                UpdateSourceTrigger = source.UpdateSourceTrigger,
                Converter = converter,
                ConverterParameter = source.ConverterParameter,
                ConverterCulture = source.ConverterCulture,
                StringFormat = source.StringFormat,
                FallbackValue = source.FallbackValue,
                TargetNullValue = source.TargetNullValue,
                ValidatesOnDataErrors = source.ValidatesOnDataErrors,
                ValidatesOnExceptions = source.ValidatesOnExceptions,
                ValidatesOnNotifyDataErrors = source.ValidatesOnNotifyDataErrors,
                NotifyOnSourceUpdated = source.NotifyOnSourceUpdated,
                NotifyOnTargetUpdated = source.NotifyOnTargetUpdated,
                NotifyOnValidationError = source.NotifyOnValidationError,
                IsAsync = source.IsAsync,
                AsyncState = source.AsyncState,
                BindsDirectlyToSource = source.BindsDirectlyToSource,
                BindingGroupName = source.BindingGroupName,
                Delay = source.Delay,
                UpdateSourceExceptionFilter = source.UpdateSourceExceptionFilter
            };
            if (source.ElementName != null)
                copy.ElementName = source.ElementName;
            else if (source.RelativeSource != null)
                copy.RelativeSource = source.RelativeSource;
            else if (source.Source != null)
                copy.Source = source.Source;
            // Rules are added by reference, so both bindings share the same ValidationRule
            // instances.
            foreach (ValidationRule rule in source.ValidationRules)
                copy.ValidationRules.Add(rule);
            return copy;
        }
    }
}
