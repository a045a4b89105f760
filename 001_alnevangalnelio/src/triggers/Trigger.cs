/*
 * Reads and writes a trigger's fields as strings in its property collection through getter and
 * setter pairs. Each setter returns the trigger, so calls can be chained. The condition is kept in
 * a separate ConditionCollection over the "Condition" child properties. That collection is bound
 * either by the first Condition(value) call or, for a trigger built over existing properties, in
 * onPropertiesSet.
 */
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;

namespace alnevan.galnelio.triggers
{
    /// <summary>
    /// An app trigger: a named, labelled event with at most one condition, kept in the app's
    /// "App.Triggers" collection.
    /// </summary>
    [Bindable(true)]
    public class Trigger : Propertied
    {
        /// <summary>
        /// Null until a condition is set or the properties hold a Condition child; while null,
        /// Condition() returns null.
        /// </summary>
        private ConditionCollection _condition;

        public Trigger() : base(Names.Trigger) { }
        public Trigger(PropertyCollection properties) : base(properties) { }

        public string Name() => Properties.String(Names.Name);
        public Trigger Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        public string Label() => Properties.String(Names.Label);
        public Trigger Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }

        public string DescriptionLabel() => Properties.String(Names.DescriptionLabel);
        public Trigger DescriptionLabel(string descriptionLabel)
        {
            Properties.String(Names.DescriptionLabel, descriptionLabel);
            return this;
        }

        public string Event() => Properties.String(Names.Event);
        public Trigger Event(string eventName)
        {
            Properties.String(Names.Event, eventName);
            return this;
        }

        /// <summary>
        /// Only the first entry is returned, even if the stored collection holds more.
        /// </summary>
        public Condition Condition() => _condition?.FirstOrDefault();

        /// <summary>
        /// Replaces any existing condition; null leaves an empty set.
        /// </summary>
        public Trigger Condition(Condition condition)
        {
            if (_condition == null)
            {
                // The child collection is created on the first set only. Later sets reuse it and
                // clear it first, so each call through this method leaves at most one condition.
                _condition = new ConditionCollection(Properties.New(Names.Condition));
            }
            else
            {
                _condition.Clear();
            }
            if (condition != null)
            {
                _condition.Add(condition);
            }
            return this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // Binds the field to a Condition child that already exists, so Condition() can read a
            // stored condition without a prior set. With no such child, the field is left as it
            // was.
            PropertyCollection conditionProperties = Properties.Properties(Names.Condition);
            if (conditionProperties != null)
            {
                _condition = new ConditionCollection(conditionProperties);
            }
        }

        /// <summary>
        /// The property keys. Trigger is also the name the parameterless constructor passes to the
        /// base.
        /// </summary>
        public static class Names
        {
            public const string Trigger = "Trigger";
            public const string Name = "Name";
            public const string Label = "Label";
            public const string DescriptionLabel = "DescriptionLabel";
            public const string Event = "Event";
            public const string Condition = "Condition";
        }
    }
}
