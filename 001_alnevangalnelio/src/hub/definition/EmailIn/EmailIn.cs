/*
 * Keeps the settings of an inbound-mail definition in the inherited property collection: two
 * on/off flags, an operation string and one optional filter condition. The flag getters read the
 * stored boolean and give false when it is missing. The condition lives in a ConditionCollection
 * backed by the child named "Where". Where(condition) writes through that collection and
 * onPropertiesSet rebuilds it from stored properties, so the field and the stored child stay in
 * step. Setters return the instance for chaining.
 */
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using System.Linq;

namespace alnevan.galnelio.hub.definition.EmailIn
{
    public class EmailIn : Propertied
    {
        private ConditionCollection _conditions;

        public EmailIn(string name)
            : base(name)
        {
        }
        public EmailIn(PropertyCollection properties)
            : base(properties)
        {
        }

        public bool Enabled()
        {
            return Properties.BoolOrDefault(Names.Enabled, false).GetValueOrDefault();
        }

        public EmailIn Enabled(bool enabled)
        {
            Properties.Bool(Names.Enabled, enabled);
            return this;
        }

        public bool IncludeEntityDefLabel()
        {
            return Properties.BoolOrDefault(Names.IncludeEntityDefLabel, false).GetValueOrDefault();
        }

        public EmailIn IncludeEntityDefLabel(bool includeEntityDefLabel)
        {
            Properties.Bool(Names.IncludeEntityDefLabel, includeEntityDefLabel);
            return this;
        }

        /// <summary>
        /// Only the first condition counts. Returns null when no collection exists or it is empty,
        /// for example after Where(null).
        /// </summary>
        public Condition Where()
        {
            return _conditions == null
                ? null
                : _conditions.FirstOrDefault();
        }

        /// <summary>
        /// Replaces any earlier condition. Passing null empties an existing collection but never
        /// creates one, so a fresh instance given null stores no "Where" child.
        /// </summary>
        public EmailIn Where(Condition condition)
        {
            if (_conditions != null)
            {
                _conditions.Clear();
            }

            if (condition != null)
            {
                if (_conditions == null)
                {
                    _conditions = new ConditionCollection(Properties.New(Names.Where));
                }
                _conditions.Add(condition);
            }
            return this;
        }

        public string Operation()
        {
            return Properties.String(Names.Operation);
        }

        public EmailIn Operation(string operation)
        {
            Properties.String(Names.Operation, operation);
            return this;
        }

        /// <summary>
        /// Rewraps the stored "Where" child, if there is one, so Where() sees conditions loaded
        /// from a property collection. Without a child the field keeps its current value.
        /// </summary>
        protected override void onPropertiesSet()
        {
            PropertyCollection conditionsPC;
            conditionsPC = Properties.Properties(Names.Where);
            if (conditionsPC != null)
            {
                _conditions = new ConditionCollection(conditionsPC);
            }
        }

        protected static class Names
        {
            public const string Enabled = "Enabled";
            public const string IncludeEntityDefLabel = "IncludeEntityDefLabel";
            public const string Where = "Where";
            public const string Operation = "Operation";
        }
    }
}
