/*
 * Defines the filter base and its factory. Filter holds a Label and a public Culturize entry point
 * that calls the overridable culturize hook. Filter<T> adds a fluent Label setter and overrides
 * the hook to pass the current label through the tokenizer and store the result. FilterFactory
 * builds a ConditionFilter from stored properties and returns null for any other name.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.log.filter
{
    public abstract class Filter<T> : Filter where T : Filter
    {
        public T Label(string label) { Properties.String("Label", label); return this as T; }

        protected Filter(string name) : base(name)
        {
        }
        protected Filter(PropertyCollection properties) : base(properties)
        {
        }

        protected override void culturize(Func<string, string> tokenizer)
        {
            base.culturize(tokenizer);
            // Runs the base hook first, then replaces the label with tokenizer(Label()). The
            // tokenizer receives whatever Label() returns, including when no label is stored.
            Label(tokenizer(Label()));
        }
    }

    /// <summary>
    /// Filter that provides a option box to configure that presented in grid control.
    /// </summary>
    /// FlowLogFilter=String
    /// {
    ///     [ConditionFilter] ConditionFilter={
    ///         Condition =
    ///         {
    ///             Binary = {
    ///                 Left = (string) @[ModelType]
    ///                 Operator = "="
    ///                 Right = (string) 'FlowLog'
    ///             }
    ///         },
    ///         Label = {FlowType}
    ///     },
    /// }
    [Bindable(true)]
    public abstract class Filter : Propertied
    {
        [Bindable(true)]
        [LabelEditor]
        public string Label() { return Properties.String("Label"); }

        protected Filter(string name) : base(name)
        {
        }
        protected Filter(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// Returns this so calls can chain. The work happens in the virtual culturize hook, which
        /// does nothing at this level.
        /// </summary>
        public Filter Culturize(Func<string, string> tokenizer)
        {
            culturize(tokenizer);
            return this;
        }

        protected virtual void culturize(Func<string, string> tokenizer) { }
    }

    public static class FilterFactory
    {
        public static Filter Create(PropertyCollection properties)
        {
            if (properties.PropertyName == "ConditionFilter")
                return new ConditionFilter(properties);

            return null;
        }
    }
}
