/*
 * Represents one assertion: a message, a path, a mode that defaults to ConditionIsTrue, and a
 * single condition. The condition is kept in a ConditionCollection backed by the "Condition" child
 * collection. Condition(condition) writes through that collection and onPropertiesSet rebuilds it
 * from stored properties. Setters return the assertion for chaining.
 */
using System.ComponentModel;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.Linq;

namespace alnevan.galnelio.hub.definition.directive
{
    [Bindable(true)]
    public class Assert : Propertied
    {
        /// <summary>
        /// Holds at most one condition, as set by Condition(condition). Null until that setter runs
        /// or a stored "Condition" child is loaded.
        /// </summary>
        protected ConditionCollection _condition;

        [Bindable(true)]
        [LabelEditor]
        public string Message()
        {
            return Properties.String(Names.Message);
        }

        public Assert Message(string message)
        {
            Properties.String(Names.Message, message);
            return this;
        }

        [Bindable(true)]
        [PathEditor]
        public string Path()
        {
            return Properties.String(Names.Path);
        }

        public Assert Path(string path)
        {
            Properties.String(Names.Path, path);
            return this;
        }

        [Bindable(true)]
        public AssertMode Mode()
        {
            return Properties.EnumOrDefault(Names.Mode, AssertMode.ConditionIsTrue);
        }

        public Assert Mode(AssertMode assertMode)
        {
            Properties.Enum(Names.Mode, assertMode);
            return this;
        }

        /// <summary>
        /// Returns the first condition, or null when the collection is missing or empty.
        /// </summary>
        [Bindable(true)]
        public Condition Condition()
        {
            var condition = _condition;
            return null == condition
                ? null
                : condition.FirstOrDefault();
        }

        /// <summary>
        /// Creates the "Condition" child on the first call even when condition is null, so
        /// Condition(null) on a fresh assertion stores an empty collection. Later calls clear the
        /// old entry before adding the new one.
        /// </summary>
        public Assert Condition(Condition condition)
        {
            if (_condition == null)
            {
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

        public Assert() : base(Names.Assert)
        {
        }

        public Assert(PropertyCollection propertyCollection) : base(propertyCollection)
        {
        }

        /// <summary>
        /// Calls the base hook first, then rewraps the stored "Condition" child if it is present.
        /// Without one, the field keeps its current value.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            PropertyCollection conditions;
            conditions = Properties.Properties(Names.Condition);
            if (conditions != null)
            {
                _condition = new ConditionCollection(conditions);
            }
        }

        private static class Names
        {
            public const string Assert = "Assert";
            public const string Condition = "Condition";
            public const string Message = "Message";
            public const string Path = "Path";
            public const string Mode = "Mode";
            public const string SkipAfterFirstMatch = "SkipAfterFirstMatch";
        }
    }
}
