/*
 * Condition named "NoneOf" that holds child conditions and is marked as a collection condition.
 * Its constructors hand a sequence or array of children to the base, or rebuild it from stored
 * properties.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.Collections.Generic;
using System.ComponentModel;

namespace alnevan.galnelio.hub.condition;

[IsCollection]
[Bindable(true)]
public class NoneOfCondition : Condition, ICollectionCondition
{
	public NoneOfCondition() : base("NoneOf") { }
    public NoneOfCondition(IEnumerable<Condition> conditions) : base("NoneOf", conditions) { }
    public NoneOfCondition(params Condition[] conditions) : base("NoneOf", conditions) { }
    public NoneOfCondition(PropertyCollection properties) : base(properties) { }
}
