/*
 * Collection condition stored under the name "AllOf" that holds child conditions. The constructors
 * start empty, copy a sequence or array through Condition (which skips null entries), or load
 * saved properties.
 */
using System.Collections.Generic;
using alnevan.galnelio.property;
using System.ComponentModel;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.condition
{
    [IsCollection(true)][Bindable(true)]
    public class AllOfCondition : Condition, ICollectionCondition
    {
        public AllOfCondition() : base("AllOf")
        {
        }
        public AllOfCondition(IEnumerable<Condition> conditions) : base("AllOf", conditions)
        {
        }
        public AllOfCondition(params Condition[] conditions) : base("AllOf", conditions)
        {
        }
        public AllOfCondition(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// Always returns a non-null AllOfCondition. With null it returns a new empty group. With
        /// an AllOf and onlyIfMissing true it returns that same object. Any other input, including
        /// an AllOf with onlyIfMissing false, is wrapped as the only child of a new AllOf.
        /// </summary>
        public static AllOfCondition AddRoot(Condition condition, bool onlyIfMissing = true)
        {
            if (condition == null)
                condition = new AllOfCondition();
            else if (!((condition is AllOfCondition) && onlyIfMissing))
                condition = new AllOfCondition { condition };

            return condition as AllOfCondition;
        }
    }
}
