/*
 * Defines a filter that carries a single condition, stored as a ConditionCollection under the
 * "Condition" sub-collection and rebuilt by onPropertiesSet.
 */
using System.Linq;
using System.ComponentModel;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.log.filter
{
    [Bindable(true)]
    public class ConditionFilter : Filter<ConditionFilter>
    {
        private ConditionCollection _conditions;

        [Bindable(true)]
        public Condition Condition() { return _conditions?.FirstOrDefault(); }
        /// <summary>
        /// Replaces the condition: clears any existing one, then adds the new one, creating the
        /// collection only for a non-null value. Passing null leaves the filter without a
        /// condition.
        /// </summary>
        public ConditionFilter Condition(Condition condition)
        {
            _conditions?.Clear();
            if (condition != null)
            {
                if (_conditions == null)
                    _conditions = new ConditionCollection(Properties.New("Condition"));

                _conditions.Add(condition);
            }
            return this;
        }

        /// <summary>
        /// The "ConditionFilter" name matches the key FilterFactory checks.
        /// </summary>
        public ConditionFilter() : base("ConditionFilter")
        {
        }
        public ConditionFilter(PropertyCollection properties) : base(properties)
        {
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var conditionProperties = Properties.Properties("Condition");
            if (conditionProperties != null)
                _conditions = new ConditionCollection(conditionProperties);
        }
    }
}
