/*
 * Pairs an entity id with two condition lists, one for the condition itself and one for its
 * assuaged counterpart, all kept in the object's property data. Each list is wrapped in a
 * ConditionCollection. The wrapper is built on the first add, or rebuilt from stored child
 * collections when properties are loaded. The getters read only these cached wrappers and return
 * the first entry, so the wrappers and the property data must stay in step.
 */
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using System.Linq;

namespace alnevan.galnelio.hub.view
{
    public class AssuagedCondition : Propertied
    {
        /// <summary>
        /// Wrapper over the child collection stored under the "Condition" key; it stays null until
        /// a condition is added or loaded.
        /// </summary>
        private ConditionCollection _condition;
        private ConditionCollection _assuaged;       

        public long EntityId()
        {
            return Properties.Long(Names.EntityId);
        }

        public AssuagedCondition EntityId(long entityId)
        {
            Properties.Long(Names.EntityId, entityId);
            return this;
        }

        public Condition Condition()
        {
            var x = _condition;
            // Repeated adds append to the list, but only the first condition is ever returned
            // here; with no list yet the result is null.
            return (x == null) ? null : x.FirstOrDefault();
        }

        public AssuagedCondition Condition(Condition condition)
        {
            if (_condition == null)
            {
                // The collection is created only once, so later calls append to the same child
                // collection instead of replacing it.
                _condition = new ConditionCollection(Properties.New(Names.Condition));
            }
            _condition.Add(condition);
            return this;
        }

        public Condition Assuaged()
        {
            var x = _assuaged;
            return (x == null) ? null : x.FirstOrDefault();
        }

        public AssuagedCondition Assuaged(Condition condition)
        {
            if (_assuaged == null)
            {
                _assuaged = new ConditionCollection(Properties.New(Names.Assuaged));
            }
            _assuaged.Add(condition);
            return this;
        }

        public AssuagedCondition() : base(Names.AssuagedCondition) { }

        public AssuagedCondition(PropertyCollection properties) : base(properties) { }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // Rebuilds both wrappers from loaded data; without this, Condition() and Assuaged()
            // would return null even when the properties hold values.
            var conditionProps = Properties.Properties(Names.Condition);
            if (conditionProps != null) _condition = new ConditionCollection(conditionProps);

            var assuagedProps = Properties.Properties(Names.Assuaged);
            if (assuagedProps != null) _assuaged = new ConditionCollection(assuagedProps); 
        }

        private static class Names
        {
            public const string AssuagedCondition = "AssuagedCondition";
            public const string EntityId = "EntityId";
            public const string Condition = "Condition";
            public const string Assuaged = "Assuaged";
        }
    }
}
