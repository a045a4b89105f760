/*
 * Named collection of conditions whose loaded entries are built by
 * ConditionFactory.CreateCondition.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.condition
{
    public class ConditionCollection : PropertiedCollection<Condition>
    {
        public ConditionCollection(string collectionName) : base(collectionName, ConditionFactory.CreateCondition)
        {
        }

        public ConditionCollection(PropertyCollection properties) : base(properties, ConditionFactory.CreateCondition)
        {
        }
    }
}
