// Stand-in for Caliburn.Micro's ConventionManager and ElementConvention (WPF part): only the members
// kBuilder calls. Conventions are kept by element type; a binding is made from a named element to
// the view model property of the same name unless the element already has one.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Caliburn.Micro
{
    public class ElementConvention
    {
        public Type ElementType { get; set; }

        public string ParameterProperty { get; set; }

        public string EventName { get; set; }

        public Func<DependencyObject, DependencyProperty> GetBindableProperty { get; set; }
    }

    public static class ConventionManager
    {
        private static readonly Dictionary<Type, ElementConvention> Conventions = new Dictionary<Type, ElementConvention>();

        public static Action<Binding, Type, PropertyInfo> ApplyValidation { get; set; } = (binding, viewModelType, property) =>
        {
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
            Conventions[typeof(T)] = convention;
            return convention;
        }

        public static ElementConvention GetElementConvention(Type elementType)
        {
            for (var type = elementType; type != null; type = type.BaseType)
            {
                if (Conventions.TryGetValue(type, out var convention))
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
            var binding = new Binding(path);
            ApplyValidation?.Invoke(binding, viewModelType, property);
            if (bindableProperty == UIElement.VisibilityProperty && property.PropertyType == typeof(bool))
            {
                binding.Converter = new BooleanToVisibilityConverter();
            }
            BindingOperations.SetBinding(element, bindableProperty, binding);
            return true;
        }
    }
}
