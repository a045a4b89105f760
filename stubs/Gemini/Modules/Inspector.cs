// Stand-in for Gemini's Inspector (Gemini.Modules.Inspector and its sub-namespaces): only the
// members kBuilder calls. Builders collect editors bound to object properties, grouped in
// collapsible groups; an editor reads and writes its property through a BoundPropertyDescriptor.
// The inspector tool shows the selected inspectable object; nothing is drawn.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using Caliburn.Micro;
using Gemini.Framework;
using Gemini.Framework.Services;
using Gemini.Modules.Inspector.Conventions;
using Gemini.Modules.Inspector.Inspectors;
using Gemini.Modules.Inspector.ViewModels;

namespace Gemini.Modules.Inspector
{
    public interface IInspector
    {
        string Name { get; }

        bool IsReadOnly { get; }
    }

    public interface IInspectableObject
    {
        IEnumerable<IInspector> Inspectors { get; }
    }

    public interface IInspectorTool : ITool
    {
        IInspectableObject SelectedObject { get; set; }
    }

    public class InspectableObject : IInspectableObject
    {
        public InspectableObject(IEnumerable<IInspector> inspectors)
        {
            Inspectors = inspectors.ToList();
        }

        public IEnumerable<IInspector> Inspectors { get; }
    }

    public class BoundPropertyDescriptor
    {
        public BoundPropertyDescriptor(object propertyOwner, PropertyDescriptor propertyDescriptor)
        {
            PropertyOwner = propertyOwner;
            PropertyDescriptor = propertyDescriptor;
            propertyDescriptor.AddValueChanged(propertyOwner, (s, e) => ValueChanged?.Invoke(this, EventArgs.Empty));
        }

        public event EventHandler ValueChanged;

        public object PropertyOwner { get; }

        public PropertyDescriptor PropertyDescriptor { get; }

        public object Value
        {
            get => PropertyDescriptor.GetValue(PropertyOwner);
            set
            {
                if (!Equals(Value, value))
                {
                    PropertyDescriptor.SetValue(PropertyOwner, value);
                }
            }
        }

        public static BoundPropertyDescriptor FromProperty(object propertyOwner, string propertyName)
        {
            var descriptor = TypeDescriptor.GetProperties(propertyOwner)[propertyName]
                ?? throw new ArgumentException($"{propertyOwner.GetType().Name} has no property {propertyName}.", nameof(propertyName));
            return new BoundPropertyDescriptor(propertyOwner, descriptor);
        }
    }

    public abstract class InspectorBuilder<TBuilder> where TBuilder : InspectorBuilder<TBuilder>
    {
        private readonly List<IInspector> _inspectors = new List<IInspector>();

        public IEnumerable<IInspector> EnumerateInspectors => _inspectors;

        protected bool IsEnabled { get; private set; } = true;

        public TBuilder WithEnabled(bool isEnabled)
        {
            IsEnabled = isEnabled;
            return (TBuilder)this;
        }

        /// <summary>
        /// A callback that adds its editors to the group without giving the builder back.
        /// </summary>
        public TBuilder WithCollapsibleGroup(string name, Action<CollapsibleGroupBuilder> callback)
        {
            return WithCollapsibleGroup(name, g =>
            {
                callback(g);
                return g;
            });
        }

        public TBuilder WithCollapsibleGroup(string name, Func<CollapsibleGroupBuilder, CollapsibleGroupBuilder> callback)
        {
            var existing = _inspectors.OfType<CollapsibleGroupViewModel>().FirstOrDefault(g => g.Name == name);
            var builder = callback(new CollapsibleGroupBuilder());
            if (existing != null)
            {
                existing.Add(builder.EnumerateInspectors);
            }
            else
            {
                _inspectors.Add(builder.ToCollapsibleGroup(name));
            }
            return (TBuilder)this;
        }

        public TBuilder WithEditor<T, TProperty, TEditor>(T instance, Expression<Func<T, TProperty>> propertyExpression, TEditor editor)
            where TEditor : IEditor
        {
            return WithEditor(instance, GetPropertyName(propertyExpression), editor);
        }

        public TBuilder WithEditor<T, TProperty, TEditor>(T instance, Expression<Func<T, TProperty>> propertyExpression)
            where TEditor : IEditor, new()
        {
            return WithEditor(instance, propertyExpression, new TEditor());
        }

        public TBuilder WithEditor<TEditor>(object instance, string propertyName, TEditor editor)
            where TEditor : IEditor
        {
            editor.BoundPropertyDescriptor = BoundPropertyDescriptor.FromProperty(instance, propertyName);
            _inspectors.Add(editor);
            return (TBuilder)this;
        }

        public TBuilder WithTextBoxEditor<T, TProperty>(T instance, Expression<Func<T, TProperty>> propertyExpression)
        {
            return WithEditor(instance, propertyExpression, new TextBoxEditorViewModel<TProperty>());
        }

        public TBuilder WithCheckBoxEditor<T>(T instance, Expression<Func<T, bool>> propertyExpression)
        {
            return WithEditor(instance, propertyExpression, new CheckBoxEditorViewModel());
        }

        public TBuilder WithDefaultCheckBoxEditor<T>(T instance, Expression<Func<T, bool?>> propertyExpression)
        {
            return WithEditor(instance, propertyExpression, new DefaultCheckBoxEditorViewModel());
        }

        public TBuilder WithObjectProperties(object instance, Func<PropertyDescriptor, bool> propertyFilter, bool groupByCategory = false, string defaultCategory = null)
        {
            var properties = TypeDescriptor.GetProperties(instance).Cast<PropertyDescriptor>()
                .Where(p => p.IsBrowsable && propertyFilter(p));
            foreach (var group in properties.GroupBy(p => groupByCategory ? p.Category ?? defaultCategory : null))
            {
                var inspectors = group.Select(p => DefaultPropertyInspectors.CreateEditor(p, instance)).Where(e => e != null).ToList();
                if (group.Key == null || group.Key == defaultCategory || !groupByCategory)
                {
                    _inspectors.AddRange(inspectors);
                }
                else
                {
                    var group2 = new CollapsibleGroupViewModel(group.Key, inspectors);
                    _inspectors.Add(group2);
                }
            }
            return (TBuilder)this;
        }

        protected void Add(IInspector inspector)
        {
            _inspectors.Add(inspector);
        }

        private static string GetPropertyName(LambdaExpression expression)
        {
            var body = expression.Body is UnaryExpression unary ? unary.Operand : expression.Body;
            return ((MemberExpression)body).Member.Name;
        }
    }

    public class InspectableObjectBuilder : InspectorBuilder<InspectableObjectBuilder>
    {
        public IInspectableObject ToInspectableObject()
        {
            foreach (var editor in EnumerateInspectors.OfType<IEnabledInspector>())
            {
                editor.IsEnabled &= IsEnabled;
            }
            return new InspectableObject(EnumerateInspectors);
        }
    }

    public interface IEnabledInspector
    {
        bool IsEnabled { get; set; }
    }

    public static class DefaultPropertyInspectors
    {
        /// <summary>
        /// This list starts empty in this stub, unlike Gemini, which comes with default builders
        /// for common property types such as enums and numbers. Only builders added through
        /// AddDefaultPropertyInspector are tried, newest first. Apart from those, CreateEditor here
        /// knows only the bool and string fallbacks.
        /// </summary>
        private static readonly List<PropertyEditorBuilder> Builders = new List<PropertyEditorBuilder>();

        public static void AddDefaultPropertyInspector<TProperty, TEditor>()
            where TEditor : IEditor, new()
        {
            Builders.Insert(0, new StandardPropertyEditorBuilder<TProperty, TEditor>());
        }

        public static void AddDefaultPropertyInspector(PropertyEditorBuilder builder)
        {
            Builders.Insert(0, builder);
        }

        public static IEditor CreateEditor(PropertyDescriptor propertyDescriptor, object instance)
        {
            var builder = Builders.FirstOrDefault(b => b.IsApplicable(propertyDescriptor));
            var editor = builder?.BuildEditor(propertyDescriptor)
                ?? (propertyDescriptor.PropertyType == typeof(bool) ? new CheckBoxEditorViewModel()
                    : propertyDescriptor.PropertyType == typeof(string) ? new TextBoxEditorViewModel<string>() : (IEditor)null);
            if (editor != null)
            {
                editor.BoundPropertyDescriptor = new BoundPropertyDescriptor(instance, propertyDescriptor);
            }
            return editor;
        }
    }
}

namespace Gemini.Modules.Inspector.Conventions
{
    public abstract class PropertyEditorBuilder
    {
        public abstract bool IsApplicable(PropertyDescriptor propertyDescriptor);

        public abstract IEditor BuildEditor(PropertyDescriptor propertyDescriptor);
    }

    public class StandardPropertyEditorBuilder<TProperty, TEditor> : PropertyEditorBuilder
        where TEditor : IEditor, new()
    {
        public override bool IsApplicable(PropertyDescriptor propertyDescriptor)
        {
            return propertyDescriptor.PropertyType == typeof(TProperty);
        }

        public override IEditor BuildEditor(PropertyDescriptor propertyDescriptor)
        {
            return new TEditor();
        }
    }

    public class EnumPropertyEditorBuilder : PropertyEditorBuilder
    {
        public override bool IsApplicable(PropertyDescriptor propertyDescriptor)
        {
            return propertyDescriptor.PropertyType.IsEnum;
        }

        public override IEditor BuildEditor(PropertyDescriptor propertyDescriptor)
        {
            return new EnumEditorViewModel(propertyDescriptor.PropertyType);
        }
    }
}

namespace Gemini.Modules.Inspector.Inspectors
{
    public interface IEditor : IInspector
    {
        BoundPropertyDescriptor BoundPropertyDescriptor { get; set; }

        IEditor WithVisibilityConditional(Func<bool> condition, object instance = null, string propertyName = null);
    }

    public interface ILabelledInspector
    {
    }

    public class CollapsibleGroupBuilder : InspectorBuilder<CollapsibleGroupBuilder>
    {
        internal CollapsibleGroupViewModel ToCollapsibleGroup(string name)
        {
            return new CollapsibleGroupViewModel(name, EnumerateInspectors);
        }
    }

    public class CollapsibleGroupViewModel : PropertyChangedBase, IInspector
    {
        private readonly List<IInspector> _children;
        private bool _isExpanded = true;

        public CollapsibleGroupViewModel(string name, IEnumerable<IInspector> children)
        {
            Name = name;
            _children = children.ToList();
        }

        public string Name { get; }

        public bool IsReadOnly => false;

        public IEnumerable<IInspector> Children => _children;

        public bool IsExpanded
        {
            get => _isExpanded;
            set => Set(ref _isExpanded, value);
        }

        internal void Add(IEnumerable<IInspector> inspectors)
        {
            _children.AddRange(inspectors);
            NotifyOfPropertyChange(() => Children);
        }
    }

    public abstract class InspectorBase : PropertyChangedBase, IInspector, IEnabledInspector, IDisposable
    {
        private bool _isEnabled = true;
        private bool _isVisible = true;

        public abstract string Name { get; }

        public abstract bool IsReadOnly { get; }

        public virtual string Description => null;

        public virtual bool HasDescription => !string.IsNullOrEmpty(Description);

        public bool IsEnabled
        {
            get => _isEnabled;
            set => Set(ref _isEnabled, value);
        }

        public bool IsVisible
        {
            get => _isVisible;
            set => Set(ref _isVisible, value);
        }

        public void Dispose()
        {
            OnDispose();
        }

        protected virtual void OnDispose()
        {
            IsVisible = false;
        }
    }

    public interface IVisibilityConditionEditor : IEditor
    {
        bool IsVisible { get; set; }
    }

    public abstract class EditorBase<TValue> : InspectorBase, IVisibilityConditionEditor
    {
        private BoundPropertyDescriptor _boundPropertyDescriptor;
        private Func<bool> _visibilityCondition;

        public override string Name => _boundPropertyDescriptor?.PropertyDescriptor.DisplayName;

        public override string Description => _boundPropertyDescriptor?.PropertyDescriptor.Description;

        public override bool IsReadOnly => _boundPropertyDescriptor?.PropertyDescriptor.IsReadOnly ?? false;

        public BoundPropertyDescriptor BoundPropertyDescriptor
        {
            get => _boundPropertyDescriptor;
            set
            {
                if (_boundPropertyDescriptor != null)
                {
                    _boundPropertyDescriptor.ValueChanged -= OnValueChanged;
                }
                _boundPropertyDescriptor = value;
                if (value != null)
                {
                    value.ValueChanged += OnValueChanged;
                }
                OnBoundPropertyDescriptorChanged();
            }
        }

        public virtual TValue Value
        {
            get => _boundPropertyDescriptor == null ? default : (TValue)_boundPropertyDescriptor.Value;
            set
            {
                if (_boundPropertyDescriptor != null && !Equals(Value, value))
                {
                    _boundPropertyDescriptor.Value = value;
                    NotifyOfPropertyChange(() => Value);
                }
            }
        }

        /// <summary>
        /// Without an instance the condition is read once; without a property name any change of
        /// the instance reads it again.
        /// </summary>
        public IEditor WithVisibilityConditional(Func<bool> condition, object instance = null, string propertyName = null)
        {
            _visibilityCondition = condition;
            IsVisible = condition();
            if (instance is INotifyPropertyChanged notifying)
            {
                notifying.PropertyChanged += (s, e) =>
                {
                    if (propertyName == null || e.PropertyName == propertyName)
                    {
                        IsVisible = _visibilityCondition();
                    }
                };
            }
            return this;
        }

        /// <summary>
        /// Without a property named, any change of the instance checks the condition again.
        /// </summary>
        public IEditor WithVisibilityConditional<TViewModel>(Func<bool> condition, TViewModel instance)
        {
            return WithVisibilityConditional(condition, instance, null);
        }

        public IEditor WithVisibilityConditional<TViewModel>(Func<bool> condition, TViewModel instance, Expression<Func<TViewModel, object>> propertyExpression)
        {
            var body = propertyExpression.Body is UnaryExpression unary ? unary.Operand : propertyExpression.Body;
            return WithVisibilityConditional(condition, instance, ((MemberExpression)body).Member.Name);
        }

        protected virtual void OnBoundPropertyDescriptorChanged()
        {
            NotifyOfPropertyChange(() => Value);
        }

        private void OnValueChanged(object sender, EventArgs e)
        {
            NotifyOfPropertyChange(() => Value);
        }
    }

    public class TextBoxEditorViewModel<T> : EditorBase<T>, ILabelledInspector
    {
        public bool IsSpellCheckEnabled { get; set; }

        public TextBoxEditorViewModel<T> EnableSpellCheck()
        {
            IsSpellCheckEnabled = true;
            return this;
        }
    }

    public class CheckBoxEditorViewModel : EditorBase<bool>, ILabelledInspector
    {
    }

    public class BitmapSourceEditorViewModel : EditorBase<System.Windows.Media.Imaging.BitmapSource>, ILabelledInspector
    {
        /// <summary>
        /// The file dialog filter offered when an image is chosen.
        /// </summary>
        public string Filter { get; set; }
    }

    public class DefaultCheckBoxEditorViewModel : EditorBase<bool?>, ILabelledInspector
    {
    }

    public class EnumValueViewModel
    {
        public Enum Value { get; set; }

        public string DisplayName { get; set; }

        public string Description { get; set; }
    }

    public class EnumValueViewModel<TEnum>
    {
        public TEnum Value { get; set; }

        public string DisplayName { get; set; }

        public string Description { get; set; }
    }

    public static class DisplayNameHelper
    {
        public static string GetDisplayName(Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var attribute = field == null ? null : (System.ComponentModel.DisplayNameAttribute)Attribute.GetCustomAttribute(field, typeof(System.ComponentModel.DisplayNameAttribute));
            return attribute?.DisplayName ?? value.ToString();
        }
    }

    public class EnumEditorViewModel : EditorBase<Enum>, ILabelledInspector
    {
        private readonly Type _enumType;
        private List<EnumValueViewModel> _items;

        public EnumEditorViewModel(Type enumType)
        {
            _enumType = enumType;
        }

        public IEnumerable<EnumValueViewModel> Items => _items ??= Enum.GetValues(_enumType).Cast<Enum>().Select(BuildEnumValue).ToList();

        protected virtual EnumValueViewModel BuildEnumValue(Enum enumValue)
        {
            return new EnumValueViewModel { Value = enumValue, DisplayName = DisplayNameHelper.GetDisplayName(enumValue) };
        }
    }

    public class EnumEditorViewModel<TEnum> : EditorBase<TEnum>, ILabelledInspector
    {
        private List<EnumValueViewModel<TEnum>> _items;

        public IEnumerable<EnumValueViewModel<TEnum>> Items => _items ??= Enum.GetValues(typeof(TEnum)).Cast<TEnum>().Select(BuildEnumValue).ToList();

        protected virtual EnumValueViewModel<TEnum> BuildEnumValue(TEnum enumValue)
        {
            return new EnumValueViewModel<TEnum> { Value = enumValue, DisplayName = DisplayNameHelper.GetDisplayName((Enum)(object)enumValue) };
        }
    }
}

namespace Gemini.Modules.Inspector.Util
{
    using System.Linq.Expressions;

    public static class ExpressionUtility
    {
        public static string GetPropertyName(LambdaExpression expression)
        {
            var body = expression.Body is UnaryExpression unary ? unary.Operand : expression.Body;
            return ((MemberExpression)body).Member.Name;
        }
    }
}

namespace Gemini.Modules.Inspector.Editors
{
    internal static class NamespaceMarker
    {
    }
}

namespace Gemini.Modules.Inspector.ViewModels
{
    [Export(typeof(IInspectorTool))]
    public class InspectorViewModel : Tool, IInspectorTool
    {
        private IInspectableObject _selectedObject;

        public InspectorViewModel()
        {
            DisplayName = "Properties";
        }

        public override PaneLocation PreferredLocation => PaneLocation.Right;

        public IInspectableObject SelectedObject
        {
            get => _selectedObject;
            set
            {
                _selectedObject = value;
                NotifyOfPropertyChange(() => SelectedObject);
            }
        }
    }
}
