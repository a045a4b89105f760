/*
 * Processor named "ResultCondition" that carries one condition. The condition is kept in a
 * ConditionCollection stored under the "Condition" key and cached in a field, which
 * onPropertiesSet rebuilds from the stored properties.
 */
using System.Linq;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.query.processor
{
    public class ResultConditionProcessor : Processor
    {
        private ConditionCollection _condition;

        private static class Names
        {
            public const string ResultCondition = "ResultCondition";
            public const string Condition = "Condition";
        }

        public Condition Condition()
        {
            // Returns the first condition, or null when no collection exists or the collection is
            // empty.
            ConditionCollection condition = _condition;
            return condition == null ? null : condition.FirstOrDefault();
        }

        public ResultConditionProcessor Condition(Condition condition)
        {
            // Clears before adding, so this setter keeps at most one condition. Passing null
            // empties an existing collection without creating a new one.
            _condition?.Clear();
            if (condition != null)
            {
                // The collection is created on first use, backed by a new "Condition" entry in
                // Properties.
                if (_condition == null) _condition = new ConditionCollection(Properties.New(Names.Condition));
                _condition.Add(condition);
            }
            return this;
        }

        /* CONSTRUCTORS */
        public ResultConditionProcessor() : base(Names.ResultCondition) { }
        public ResultConditionProcessor(PropertyCollection properties) : base(properties) { }

        /* OVERRIDES */
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var conditionCollection = Properties.Properties(Names.Condition);
            // Leaves the cached collection unchanged when no "Condition" entry is stored.
            if (conditionCollection != null) _condition = new ConditionCollection(conditionCollection);
        }
    }
}
