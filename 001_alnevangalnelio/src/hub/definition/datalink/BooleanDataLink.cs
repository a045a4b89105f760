/*
 * Describes a data link that targets a To path and carries a Value expression and an optional
 * single condition, all kept in the underlying property collection. Scalar settings are read and
 * written straight through Properties. The condition sits in a ConditionCollection wrapper, which
 * onPropertiesSet rebuilds from a stored ValueCondition child or the first non-null set creates.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.ComponentModel;
using System.Linq;

namespace alnevan.galnelio.hub.definition.datalink
{
    [Bindable(true)]
    public class BooleanDataLink : DataLink
    {
        /// <summary>
        /// Wrapper over the ValueCondition child collection. It stays null until a condition is set
        /// or the stored properties already contain one.
        /// </summary>
        private ConditionCollection _valueCondition;
        protected static class Names
        {
            public const string Boolean = "Boolean";
            public const string Value = "Value";
            public const string To = "To";
            public const string ValueCondition = "ValueCondition";
        }

        [Bindable(true)]
        [PathEditor]
        public string To() { return Properties.String(Names.To); }
        public BooleanDataLink To(string to) { Properties.String(Names.To, to); return this; }
        [Bindable(true)]
        [ExpressionEditor]
        public string Value() { return Properties.String(Names.Value); }
        public BooleanDataLink Value(string value) { Properties.String(Names.Value, value); return this; }

        [Bindable(true)]
        public alnevan.galnelio.hub.condition.Condition ValueCondition()
        {
            // Returns null when no collection exists yet or the collection is empty.
            return _valueCondition?.FirstOrDefault();
        }

        public DataLink ValueCondition(alnevan.galnelio.hub.condition.Condition valueCondition)
        {
            // Clearing before adding keeps at most one condition. Setting A then B leaves only B,
            // and passing null empties the collection but keeps the wrapper.
            _valueCondition?.Clear();
            if (valueCondition != null)
            {
                _valueCondition = _valueCondition ?? new ConditionCollection(Properties.New(Names.ValueCondition));
                _valueCondition.Add(valueCondition);
            }
            return this;
        }



        public BooleanDataLink() 
            : base("Boolean")
        {
        }

        public BooleanDataLink(alnevan.galnelio.property.PropertyCollection properties) 
            : base(properties)
        {
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var valueCondition = Properties.Properties(Names.ValueCondition);
            if (valueCondition != null)
            {
                _valueCondition = new ConditionCollection(valueCondition);
            }
        }
    }
}
