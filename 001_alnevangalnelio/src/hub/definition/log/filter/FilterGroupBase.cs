/*
 * Defines the base for filter groups, which store a DataTag key and a Label, plus a factory that
 * picks the concrete group by its stored property name. FilterGroupBase<T> exposes the protected
 * setters as fluent methods that return the subclass, and it tokenizes the label during
 * culturizing. ApplyDataTag fills the label from a DataTag object or, if none is given, from the
 * stored tag key.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.ui;

namespace alnevan.galnelio.hub.definition.log.filter
{
    public abstract class FilterGroupBase<T> : FilterGroupBase where T : FilterGroupBase
    {
        /// <summary>
        /// SetDataTag and SetLabel return the base type; 'as T' turns the result back into the
        /// subclass so calls can chain.
        /// </summary>
        public T DataTag(string dataTag) { return SetDataTag(dataTag) as T; }
        public T Label(string label) { return SetLabel(label) as T; }

        protected FilterGroupBase(string name) : base(name)
        {
        }
        protected FilterGroupBase(PropertyCollection properties) : base(properties)
        {
        }

        protected override void culturize(Func<string, string> tokenizer)
        {
            base.culturize(tokenizer);
            Label(tokenizer(Label()));
        }
    }
    [Bindable(true)]
    public abstract class FilterGroupBase : Propertied
    {
        [Bindable(true)][DataTagEditor]
        public string DataTag() { return Properties.String("DataTag"); }
        protected FilterGroupBase SetDataTag(string dataTag) { Properties.String("DataTag", dataTag); return this; }

        [Bindable(true)][LabelEditor]
        public string Label() { return Properties.String("Label"); }
        protected FilterGroupBase SetLabel(string label) { Properties.String("Label", label); return this; }

        protected FilterGroupBase(string name) : base(name)
        {
        }
        protected FilterGroupBase(PropertyCollection properties) : base(properties)
        {
        }


        /// <summary>
        /// With a DataTag object, its Label always overwrites the current label. Without one, a
        /// label is derived only when none is set and a tag key exists: DataTag "Active" yields the
        /// label "{Active}". An existing label is otherwise kept.
        /// </summary>
        public void ApplyDataTag(DataTag dataTag)
        {
            if (dataTag != null)
                SetLabel(dataTag.Label);
            else if (string.IsNullOrEmpty(Label()) && !string.IsNullOrEmpty(DataTag()))
                SetLabel("{" + DataTag() + "}");
        }

        public FilterGroupBase Culturize(Func<string, string> tokenizer)
        {
            culturize(tokenizer);
            return this;
        }

        protected virtual void culturize(Func<string, string> tokenizer) { }
    }

    /// <summary>
    /// Filter groups logically applied on top of the existing selection in the grid control.
    /// </summary>
    /// FilterGroup=String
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
    ///         Label = {Active}
    ///     },
    /// }
    public static class FilterGroupFactory
    {
        public static FilterGroupBase Create(PropertyCollection properties)
        {
            // Recognises "FilterGroup" and "PathValuesFilterGroup", the names their default
            // constructors pass to base. Any other name returns null.
            switch (properties.PropertyName)
            {
                case "FilterGroup": return new FilterGroup(properties);
                case "PathValuesFilterGroup": return new PathValuesFilterGroup(properties);
            }
            return null;
        }
    }
}
