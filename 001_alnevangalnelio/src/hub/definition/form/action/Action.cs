/*
 * Base type for form actions, with a label and a name stored as plain strings and at most one
 * optional condition. The condition lives in a ConditionCollection under the Condition key. That
 * collection is made on the first set call and rebuilt from stored properties on load, and the
 * getter returns its first item or null.
 */
using System.Linq;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.form.action
{
    public abstract class Action : Propertied
    {
        /// <summary>
        /// Holds zero or one condition, because setCondition empties the collection before adding.
        /// </summary>
        private ConditionCollection _conditions;

        [System.ComponentModel.Bindable(true)]
        public Condition Condition()
        {
            return _conditions?.FirstOrDefault();
        }

        public Action Condition(Condition condition)
        {
            setCondition(condition);
            return this;
        }

        /// <summary>
        /// Passing null empties the existing collection instead of removing it, so after any call a
        /// Condition entry exists. For example, setting A and then null leaves an empty collection,
        /// and the getter returns null.
        /// </summary>
        private void setCondition(Condition condition)
        {
            if (_conditions == null)
            {
                _conditions = new ConditionCollection(Properties.New(Names.Condition));
            }
            else
            {
                _conditions.Clear();
            }

            if (condition != null)
            {
                _conditions.Add(condition);
            }
        }

        [System.ComponentModel.Bindable(true)]
        [LabelEditor]
        public string Label()
        {
            // The keys here are literals; EventAction reads and writes the same Name key through
            // its own Name methods.
            return Properties.String("Label");
        }

        public Action Label(string label)
        {
            Properties.String("Label", label);
            return this;
        }

        [System.ComponentModel.Bindable(true)]
        public string Name()
        {
            return Properties.String("Name");
        }

        public Action Name(string name)
        {
            Properties.String("Name", name);
            return this;
        }

        public Action(string name)
            : base(name)
        {
        }

        public Action(PropertyCollection properties)
            : base(properties)
        {
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            PropertyCollection conditions = Properties.Properties(Names.Condition);
            if (conditions != null)
            {
                _conditions = new ConditionCollection(conditions);
            }
        }

        private static class Names
        {
            public const string Condition = "Condition";
        }
    }
}
