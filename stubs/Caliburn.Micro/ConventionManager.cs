// Stand-in for Caliburn.Micro's ConventionManager and ElementConvention (WPF part): only the members
// kBuilder calls. Conventions are kept by element type and start with Caliburn.Micro's defaults for
// the element types kBuilder's views name; an element takes the convention of its nearest registered
// base type. A binding is made from a named element to the view model property of the same name
// unless the element already has one.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Markup;

namespace Caliburn.Micro
{
    public class ElementConvention
    {
        public Type ElementType { get; set; }

        public string ParameterProperty { get; set; }

        public string EventName { get; set; }

        public Func<DependencyObject, DependencyProperty> GetBindableProperty { get; set; }

        public Func<Type, string, PropertyInfo, FrameworkElement, ElementConvention, bool> ApplyBinding { get; set; } = (viewModelType, path, property, element, convention) =>
            ConventionManager.SetBindingWithoutBindingOverwrite(viewModelType, path, property, element, convention, convention.GetBindableProperty(element));
    }

    public static class ConventionManager
    {
        private static DataTemplate _defaultItemTemplate;

        /// <summary>
        /// The conventions by element type, filled with Caliburn.Micro's defaults when a convention is
        /// first added or looked up (setting ApplyValidation alone leaves WPF's controls untouched).
        /// </summary>
        private static class Registered
        {
            public static readonly Dictionary<Type, ElementConvention> Conventions = new Dictionary<Type, ElementConvention>();

            static Registered()
            {
                AddElementConvention<UIElement>(UIElement.VisibilityProperty, "Visibility", "VisibilityChanged");
                AddElementConvention<FrameworkElement>(UIElement.VisibilityProperty, "DataContext", "Loaded");
                AddElementConvention<UserControl>(UIElement.VisibilityProperty, "DataContext", "Loaded");
                AddElementConvention<ToggleButton>(ToggleButton.IsCheckedProperty, "IsChecked", "Click");
                AddElementConvention<ButtonBase>(ContentControl.ContentProperty, "DataContext", "Click");
                AddElementConvention<TextBox>(TextBox.TextProperty, "Text", "TextChanged");
                AddElementConvention<TextBlock>(TextBlock.TextProperty, "Text", "DataContextChanged");
                AddElementConvention<RangeBase>(RangeBase.ValueProperty, "Value", "ValueChanged");
                AddElementConvention<Selector>(ItemsControl.ItemsSourceProperty, "SelectedItem", "SelectionChanged").ApplyBinding = (viewModelType, path, property, element, convention) =>
                {
                    // This stub checks only for an existing binding, so an ItemsSource set locally
                    // in markup is replaced; Caliburn.Micro binds selectors and items controls
                    // through SetBindingWithoutBindingOrValueOverwrite, which also leaves a local
                    // value in place.
                    if (!SetBindingWithoutBindingOverwrite(viewModelType, path, property, element, convention, convention.GetBindableProperty(element)))
                    {
                        return false;
                    }
                    ConfigureSelectedItem(element, viewModelType, path);
                    ApplyItemTemplate((ItemsControl)element, property);
                    return true;
                };
                AddElementConvention<ItemsControl>(ItemsControl.ItemsSourceProperty, "DataContext", "Loaded").ApplyBinding = (viewModelType, path, property, element, convention) =>
                {
                    // As with Selector above, a locally set ItemsSource is overwritten here,
                    // unlike in Caliburn.Micro.
                    if (!SetBindingWithoutBindingOverwrite(viewModelType, path, property, element, convention, convention.GetBindableProperty(element)))
                    {
                        return false;
                    }
                    ApplyItemTemplate((ItemsControl)element, property);
                    return true;
                };
                AddElementConvention<ContentControl>(ContentControl.ContentProperty, "DataContext", "Loaded").GetBindableProperty = element =>
                {
                    var control = (ContentControl)element;
                    // Content that is a DependencyObject always gives no bindable property in this
                    // stub; Caliburn.Micro does so only while its OverwriteContent flag keeps its
                    // default of false.
                    if (control.Content is DependencyObject)
                    {
                        return null;
                    }
                    return control.ContentTemplate == null && control.ContentTemplateSelector == null ? View.ModelProperty : ContentControl.ContentProperty;
                };
            }
        }

        /// <summary>
        /// The item template of an ItemsControl that names none: each item shown through its view.
        /// </summary>
        private static DataTemplate DefaultItemTemplate => _defaultItemTemplate ??= (DataTemplate)XamlReader.Parse(
            "<DataTemplate xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation' xmlns:cal='clr-namespace:Caliburn.Micro;assembly=Caliburn.Micro.Platform'>" +
            "<ContentControl cal:View.Model=\"{Binding}\" VerticalContentAlignment=\"Stretch\" HorizontalContentAlignment=\"Stretch\" IsTabStop=\"False\" /></DataTemplate>");

        public static Action<Binding, Type, PropertyInfo> ApplyValidation { get; set; } = (binding, viewModelType, property) =>
        {
            // This stub sets only ValidatesOnDataErrors, and by plain assignment; Caliburn.Micro's
            // default ORs it in and also turns on ValidatesOnNotifyDataErrors for view models that
            // implement INotifyDataErrorInfo.
            binding.ValidatesOnDataErrors = typeof(System.ComponentModel.IDataErrorInfo).IsAssignableFrom(viewModelType);
        };

        public static ElementConvention AddElementConvention<T>(DependencyProperty bindableProperty, string parameterProperty, string eventName)
        {
            var convention = new ElementConvention
            {
                ElementType = typeof(T),
                ParameterProperty = parameterProperty,
                EventName = eventName,
                GetBindableProperty = element => bindableProperty
            };
            Registered.Conventions[typeof(T)] = convention;
            return convention;
        }

        public static ElementConvention GetElementConvention(Type elementType)
        {
            for (var type = elementType; type != null; type = type.BaseType)
            {
                if (Registered.Conventions.TryGetValue(type, out var convention))
                {
                    return convention;
                }
            }
            return null;
        }

        public static PropertyInfo GetPropertyCaseInsensitive(Type type, string propertyName)
        {
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(p => string.Equals(p.Name, propertyName, StringComparison.OrdinalIgnoreCase));
        }

        public static bool HasBinding(FrameworkElement element, DependencyProperty property)
        {
            return BindingOperations.GetBindingBase(element, property) != null;
        }

        public static bool SetBindingWithoutBindingOverwrite(Type viewModelType, string path, PropertyInfo property,
            FrameworkElement element, ElementConvention convention, DependencyProperty bindableProperty)
        {
            if (bindableProperty == null || HasBinding(element, bindableProperty))
            {
                return false;
            }
            var binding = new Binding(path)
            {
                Mode = property.CanWrite && property.GetSetMethod() != null ? BindingMode.TwoWay : BindingMode.OneWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            };
            ApplyValidation?.Invoke(binding, viewModelType, property);
            if (bindableProperty == UIElement.VisibilityProperty && property.PropertyType == typeof(bool))
            {
                binding.Converter = new BooleanToVisibilityConverter();
            }
            BindingOperations.SetBinding(element, bindableProperty, binding);
            return true;
        }

        /// <summary>
        /// Binds a selector's SelectedItem to the first of Active, Selected or Current plus the
        /// singular of its items' member that the view model has.
        /// </summary>
        private static void ConfigureSelectedItem(FrameworkElement selector, Type viewModelType, string path)
        {
            if (HasBinding(selector, Selector.SelectedItemProperty))
            {
                return;
            }
            var baseName = path.Substring(path.LastIndexOf('.') + 1);
            var singular = baseName.EndsWith("ies") ? baseName.TrimEnd('s').TrimEnd('e').TrimEnd('i') + "y" : baseName.TrimEnd('s');
            foreach (var name in new[] { "Active" + singular, "Selected" + singular, "Current" + singular })
            {
                var selected = GetPropertyCaseInsensitive(viewModelType, name);
                if (selected != null)
                {
                    // This stub writes the found property's own spelling into the path, while
                    // Caliburn.Micro writes the derived name as built, such as SelectedItem;
                    // Caliburn.Micro also first passes the binding to its
                    // ConfigureSelectedItemBinding hook, which this stub lacks.
                    BindingOperations.SetBinding(selector, Selector.SelectedItemProperty, new Binding(path.Replace(baseName, selected.Name)) { Mode = BindingMode.TwoWay });
                    return;
                }
            }
        }

        private static void ApplyItemTemplate(ItemsControl itemsControl, PropertyInfo property)
        {
            if (!string.IsNullOrEmpty(itemsControl.DisplayMemberPath) || HasBinding(itemsControl, ItemsControl.DisplayMemberPathProperty)
                || itemsControl.ItemTemplate != null || itemsControl.ItemTemplateSelector != null)
            {
                return;
            }
            if (property.PropertyType.IsGenericType)
            {
                var itemType = property.PropertyType.GetGenericArguments().First();
                if (itemType.IsValueType || typeof(string).IsAssignableFrom(itemType))
                {
                    return;
                }
            }
            itemsControl.ItemTemplate = DefaultItemTemplate;
        }
    }
}
