/*
 * Defines a type condition named EntityFlow that holds a single active flag, read and written
 * under the literal key IsActive, with a setter that returns the instance for chaining.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.condition
{
    public class EntityFlowCondition : TypeCondition<EntityFlowCondition>
    {
        private static class Names
        {
            public const string EntityFlow = "EntityFlow";
        }

        public EntityFlowCondition() : base("EntityFlow")
        {
        }

        public EntityFlowCondition(PropertyCollection properties) : base(properties)
        {
        }

        [System.ComponentModel.Bindable(true)]
        public bool IsActive()
        {
            // Because false is given as the default, an unset flag reads as false.
            return Properties.BoolOrDefault("IsActive", false).Value;
        }

        public EntityFlowCondition IsActive(bool isActive)
        {
            Properties.Bool("IsActive", isActive);
            return this;
        }
    }
}
