/*
 * Declares attributes visible only inside the assembly for marking classes.
 * ElementFrameworkAttribute holds two binding switches. PropertyAttribute<T> and its typed
 * subclasses each describe one named property per use, with a default value, a description and
 * builder options. Generic attribute classes need C# 11 or later.
 */
using System;

namespace alnevan.generators
{
    [AttributeUsage(AttributeTargets.Class)]
    sealed class ElementFrameworkAttribute : Attribute
    {
        /// <summary>
        /// Unless set, UsesBindings is true and UsesBindingManager is false.
        /// </summary>
        public bool UsesBindings { get; set; } = true;
        public bool UsesBindingManager { get; set; }
    }

    /// <summary>
    /// AttributeUsage is itself inherited, so each typed subclass below may also appear several
    /// times on one class, once per property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    class PropertyAttribute<T> : Attribute
    {
        public PropertyAttribute(string name)
        {

        }

        public string Description { get; set; }
        /// <summary>
        /// Named attribute arguments accept only constant types such as string, int, double, long
        /// and bool, so an attribute use can set DefaultValue only for those forms.
        /// </summary>
        public T DefaultValue { get; set; }
        public bool AppBuilderSupport { get; set; } = true;
        public string PropertyName { get; set; }
        public string GetDefaultExpression { get; set; }
    }

    sealed class StringPropertyAttribute : PropertyAttribute<string>
    {
        public StringPropertyAttribute(string name) : base(name)
        {

        }
    }

    sealed class IntPropertyAttribute : PropertyAttribute<int>
    {
        public IntPropertyAttribute(string name) : base(name)
        {

        }
    }

    sealed class DoublePropertyAttribute : PropertyAttribute<double>
    {
        public DoublePropertyAttribute(string name) : base(name)
        {

        }
    }

    /// <summary>
    /// DatePropertyAttribute and DateTimePropertyAttribute share DateTime as T and differ only in
    /// attribute type.
    /// </summary>
    sealed class DatePropertyAttribute : PropertyAttribute<DateTime>
    {
        public DatePropertyAttribute(string name) : base(name)
        {

        }
    }

    sealed class DateTimePropertyAttribute : PropertyAttribute<DateTime>
    {
        public DateTimePropertyAttribute(string name) : base(name)
        {

        }
    }

    sealed class TimeSpanPropertyAttribute : PropertyAttribute<TimeSpan>
    {
        public TimeSpanPropertyAttribute(string name) : base(name)
        {

        }
    }

    sealed class LongPropertyAttribute : PropertyAttribute<long>
    {
        public LongPropertyAttribute(string name) : base(name)
        {

        }
    }

    sealed class DecimalPropertyAttribute : PropertyAttribute<decimal>
    {
        public DecimalPropertyAttribute(string name) : base(name)
        {

        }
    }

    sealed class GuidPropertyAttribute : PropertyAttribute<Guid>
    {
        public GuidPropertyAttribute(string name) : base(name)
        {

        }
    }

    sealed class BoolPropertyAttribute : PropertyAttribute<bool>
    {
        public BoolPropertyAttribute(string name) : base(name)
        {

        }

        /// <summary>
        /// Only the bool form adds DefaultState, typed as PropertyBool, alongside the inherited
        /// DefaultValue.
        /// </summary>
        public PropertyBool DefaultState { get; set; }
    }
}
