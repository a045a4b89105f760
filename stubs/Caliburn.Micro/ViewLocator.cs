// Stand-in for Caliburn.Micro's ViewLocator, NameTransformer and ViewModelBinder (WPF part): only the
// members kBuilder calls. A view is found by turning the model's type name into a view type name
// ("...ViewModel" to "...View", "...ViewModels.XViewModel" to "...Views.XView", plus the namespace
// mappings and rules added), created and bound: each named element by its convention to the member
// its name gives ("A_B" names A.B), not looking inside a nested user control; a button named as a
// view model method runs it when clicked and, where the view model has a bool Can<method> property,
// is enabled only while that is true.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Caliburn.Micro
{
    /// <summary>
    /// ViewLocator's static constructor registers the default rules, and because AddRule inserts
    /// each rule at the front, the rules added last are tried first: namespace mappings come before
    /// the ViewModels-to-Views rule, which comes before the plain suffix rules. Transform yields
    /// every matching rule's output, and LocateForModelType creates the first candidate type that
    /// resolves. Bind runs BindActions before BindProperties, so an element that became an action
    /// is not also bound as a property.
    /// </summary>
    public class NameTransformer
    {
        private readonly List<(Regex Pattern, string Replacement)> _rules = new List<(Regex, string)>();

        public void AddRule(string replacePattern, string replaceValue)
        {
            _rules.Insert(0, (new Regex("^" + replacePattern + "$"), replaceValue));
        }

        public IEnumerable<string> Transform(string source)
        {
            foreach (var (pattern, replacement) in _rules)
            {
                if (pattern.IsMatch(source))
                {
                    yield return pattern.Replace(source, replacement);
                }
            }
        }
    }

    public static class ViewLocator
    {
        public static NameTransformer NameTransformer { get; } = new NameTransformer();

        static ViewLocator()
        {
            NameTransformer.AddRule(@"(?<ns>.*)\.(?<name>\w+)ViewModel", "${ns}.${name}View");
            NameTransformer.AddRule(@"(?<ns>.*)\.(?<name>\w+)ViewModel`\d+", "${ns}.${name}View");
            NameTransformer.AddRule(@"(?<ns>.*)\.ViewModels\.(?<name>\w+)ViewModel", "${ns}.Views.${name}View");
        }

        public static void AddNamespaceMapping(string nsSource, string nsTarget, string viewSuffix = "View")
        {
            NameTransformer.AddRule(Regex.Escape(nsSource) + @"\.(?<name>\w+)ViewModel", nsTarget + ".${name}" + viewSuffix);
        }

        public static Func<Type, DependencyObject, object, UIElement> LocateForModelType { get; set; } = (modelType, displayLocation, context) =>
        {
            var name = modelType.FullName;
            if (modelType.IsGenericType)
            {
                name = name.Substring(0, name.IndexOf('`'));
            }
            foreach (var candidate in NameTransformer.Transform(name).Concat(NameTransformer.Transform(modelType.FullName)))
            {
                var viewType = AppDomain.CurrentDomain.GetAssemblies()
                    .Select(a => a.GetType(candidate, false))
                    .FirstOrDefault(t => t != null);
                if (viewType != null)
                {
                    return (UIElement)Activator.CreateInstance(viewType);
                }
            }
            return new TextBlock { Text = "Cannot find view for " + modelType };
        };

        public static Func<object, DependencyObject, object, UIElement> LocateForModel { get; set; } = (model, displayLocation, context) =>
        {
            if (model is IViewAware viewAware && viewAware.GetView(context) is UIElement cached)
            {
                return cached;
            }
            return LocateForModelType(model.GetType(), displayLocation, context);
        };
    }

    public static class ViewModelBinder
    {
        public static Func<IEnumerable<FrameworkElement>, Type, IEnumerable<FrameworkElement>> BindProperties { get; set; } = (elements, viewModelType) =>
        {
            var unmatched = new List<FrameworkElement>();
            foreach (var element in elements)
            {
                var parts = element.Name.Trim('_').Split(new[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
                var ownerType = viewModelType;
                var property = ConventionManager.GetPropertyCaseInsensitive(ownerType, parts[0]);
                var path = property?.Name;
                for (var i = 1; i < parts.Length && property != null; i++)
                {
                    ownerType = property.PropertyType;
                    property = ConventionManager.GetPropertyCaseInsensitive(ownerType, parts[i]);
                    path += "." + property?.Name;
                }
                var convention = ConventionManager.GetElementConvention(element.GetType());
                if (property == null || convention == null || !convention.ApplyBinding(ownerType, path, property, element, convention))
                {
                    unmatched.Add(element);
                }
            }
            return unmatched;
        };

        public static Func<IEnumerable<FrameworkElement>, Type, IEnumerable<FrameworkElement>> BindActions { get; set; } = (elements, viewModelType) =>
        {
            var unmatched = new List<FrameworkElement>();
            foreach (var element in elements)
            {
                // This stub makes actions only from parameterless methods and only on buttons.
                // Caliburn.Micro also binds methods that take parameters, and it attaches to the
                // default event of other kinds of element.
                var method = viewModelType.GetMethod(element.Name, Type.EmptyTypes);
                if (method == null || element is not System.Windows.Controls.Primitives.ButtonBase button)
                {
                    unmatched.Add(element);
                    continue;
                }
                button.Click += (s, e) => method.Invoke(button.DataContext, null);
                BindGuard(button, viewModelType, method.Name);
            }
            return unmatched;
        };

        /// <summary>
        /// Enables the element only while its view model's bool Can&lt;action&gt; property is true, bound so
        /// that it follows the property's change notices; an element whose IsEnabled is bound is left alone.
        /// </summary>
        private static void BindGuard(FrameworkElement element, Type viewModelType, string actionName)
        {
            var guard = ConventionManager.GetPropertyCaseInsensitive(viewModelType, "Can" + actionName);
            if (guard?.PropertyType == typeof(bool) && !ConventionManager.HasBinding(element, UIElement.IsEnabledProperty))
            {
                BindingOperations.SetBinding(element, UIElement.IsEnabledProperty, new Binding(guard.Name) { Mode = BindingMode.OneWay });
            }
        }

        public static void Bind(object viewModel, DependencyObject view, object context)
        {
            if (view is FrameworkElement element)
            {
                element.DataContext = viewModel;
                var named = FindNamedElements(element).ToList();
                var remaining = BindActions(named, viewModel.GetType());
                BindProperties(remaining, viewModel.GetType());
            }
            if (viewModel is IViewAware viewAware)
            {
                viewAware.AttachView(view, context);
            }
        }

        private static IEnumerable<FrameworkElement> FindNamedElements(DependencyObject root)
        {
            foreach (var child in LogicalTreeHelper.GetChildren(root).OfType<DependencyObject>())
            {
                if (child is FrameworkElement element && !string.IsNullOrEmpty(element.Name))
                {
                    yield return element;
                }
                if (child is UserControl)
                {
                    // A nested view is bound to its own view model.
                    continue;
                }
                foreach (var nested in FindNamedElements(child))
                {
                    yield return nested;
                }
            }
        }
    }
}
