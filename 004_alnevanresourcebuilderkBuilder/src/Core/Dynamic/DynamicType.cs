using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.resourcebuilder.kBuilder.Core.Dynamic
{
    /// <summary>
    /// The type a DynamicViewModel&lt;T&gt; shows to WPF bindings and the inspector: the bindable
    /// getter methods of T read as properties, and the view model's own properties beside them.
    /// </summary>
    public class DynamicType<T> : TypeDelegator
    {
        protected readonly Type _baseType;

        public DynamicType()
            : this(typeof(DynamicViewModel<T>))
        {
        }

        protected DynamicType(Type baseType)
            : base(baseType)
        {
            _baseType = baseType;
        }

        /// <summary>
        /// True when T is itself a list (and its IsCollection attribute, if any, does not say
        /// otherwise): the resource is then edited as the collection of its items.
        /// </summary>
        public bool IsCollection =>
            (typeof(T).GetCustomAttribute<IsCollectionAttribute>()?.IsCollection ?? true) && GetCollectionType() != null;

        /// <summary>
        /// The item type of the list that T is, or null when T is not a list.
        /// </summary>
        public Type GetCollectionType()
        {
            return typeof(T).GetInterfaces()
                .FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IList<>))
                ?.GenericTypeArguments[0];
        }

        public IEnumerable<Type> GetCollectionTypes()
        {
            return typeof(T).GetCustomAttribute<IsCollectionAttribute>()?.CollectionTypes ?? Enumerable.Empty<Type>();
        }

        public IEnumerable<Type> GetCollectionFilterTypes()
        {
            return typeof(T).GetCustomAttribute<IsCollectionAttribute>()?.CollectionFilterTypes ?? Enumerable.Empty<Type>();
        }

        public override PropertyInfo[] GetProperties(BindingFlags bindingAttr)
        {
            return DynamicViewModel.GetPropertyInfos<T>().Cast<PropertyInfo>().ToArray();
        }

        protected override PropertyInfo GetPropertyImpl(string name, BindingFlags bindingAttr, Binder binder, Type returnType, Type[] types, ParameterModifier[] modifiers)
        {
            if (DynamicViewModel.TryGetPropertyInfo<T>(name, out var propertyInfo))
            {
                return propertyInfo;
            }
            return base.GetPropertyImpl(name, bindingAttr, binder, returnType, types, modifiers);
        }
    }
}
