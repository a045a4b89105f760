/*
 * Collection condition stored under the name "AnyOf" whose children are other conditions. Its
 * constructors start empty, copy a sequence or array through Condition (which drops null entries),
 * or rebuild from saved properties.
 */
using System.Collections.Generic;
using alnevan.galnelio.property;
using System.ComponentModel;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.condition
{
    [IsCollection(true)][Bindable(true)]
    public class AnyOfCondition : Condition, ICollectionCondition
    {
        public AnyOfCondition() : base("AnyOf")
        {
        }
        public AnyOfCondition(IEnumerable<Condition> conditions) : base("AnyOf", conditions)
        {
        }
        public AnyOfCondition(params Condition[] conditions) : base("AnyOf", conditions)
        {
        }
        public AnyOfCondition(PropertyCollection properties) : base(properties)
        {
        }
    }
}
