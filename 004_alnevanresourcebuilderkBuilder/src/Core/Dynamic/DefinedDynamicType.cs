/*
 * Builds a property list that merges the properties of _baseType with those the DynamicType<T>
 * base reports. Where both sides have a property with the same name, the _baseType one is kept.
 * Single-property lookups follow the same order: _baseType is tried first, then the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace alnevan.resourcebuilder.kBuilder.Core.Dynamic
{
    public sealed class DefinedDynamicType<TDefined, T> : DynamicType<T>
    {
        public DefinedDynamicType() : base(typeof(TDefined))
        {
        }

        public override PropertyInfo[] GetProperties(BindingFlags bindingAttr)
        {
            var definedProperties = base.GetProperties(bindingAttr);
            var baseProperties = _baseType.GetProperties(bindingAttr);

            var properties = new Dictionary<string, PropertyInfo>();

            foreach (var property in baseProperties)
            {
                properties.Add(property.Name, property);
            }

            foreach (var property in definedProperties)
            {
                // A property from the base list whose name _baseType already has is dropped, so
                // the _baseType version is the one returned.
                if (!properties.ContainsKey(property.Name))
                {
                    properties.Add(property.Name, property);
                }
            }

            return properties.Values.ToArray();
        }

        protected override PropertyInfo GetPropertyImpl(string name, BindingFlags bindingAttr, Binder binder, Type returnType, Type[] types, ParameterModifier[] modifiers)
        {
            // Type.GetProperty throws on a null types array, so an empty array stands in for it
            // and asks for a non-indexed property.
            var prop = _baseType.GetProperty(name, bindingAttr, binder, returnType, types ?? new Type[0], modifiers);
            if (prop != null)
            {
                return prop;
            }

            // The base lookup gets the caller's original types argument, which may be null.
            return base.GetPropertyImpl(name, bindingAttr, binder, returnType, types, modifiers);
        }
    }
}
