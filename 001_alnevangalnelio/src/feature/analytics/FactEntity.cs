/*
 * Fact subtype named "Entity" that adds an EntityDef string and at most one filtering condition.
 * The condition is kept in a ConditionCollection under the Condition key. Setting a condition
 * replaces any earlier one, setting null empties the collection, and reading returns the first
 * entry or null. FactCollection recreates this type from the "Entity" property name.
 */
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.property;
using alnevan.galnelio.hub.condition;

namespace alnevan.galnelio.feature.analytics
{
    [Bindable(true)]
    public class FactEntity : Fact
    {
        /// <summary>
        /// Null until a condition is set or a load finds the Condition key.
        /// </summary>
        protected ConditionCollection _condition;

        public FactEntity() : base(Names.Entity) { }
        public FactEntity(string name) : base(name) { }
        public FactEntity(PropertyCollection properties) : base(properties) { }

        [Bindable(true)]
        [EntityDefEditor(true, true)]
        public string EntityDef() => Properties.String(Names.EntityDef);
        public FactEntity EntityDef(string name)
        {
            Properties.String(Names.EntityDef, name);
            return this;
        }

        [Bindable(true)]
        public Condition Condition() => 
            _condition?.FirstOrDefault();
        public FactEntity Condition(Condition condition)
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

        /// <summary>
        /// Runs Fact's own loading first, so metrics and dimensions are rebuilt before the
        /// condition.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            PropertyCollection conditionProperties = Properties.Properties(Names.Condition);
            if (conditionProperties != null)
            {
                _condition = new ConditionCollection(conditionProperties);
            }
        }

        public static class Names
        {
            public const string Entity = "Entity";
            public const string Name = "Name";
            public const string EntityDef = "EntityDef";
            public const string Condition = "Condition";
        }
    }
}
