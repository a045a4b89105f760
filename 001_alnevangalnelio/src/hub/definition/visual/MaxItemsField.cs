/*
 * An AggregateItemsField whose AggregateType is Max and whose new instances are rooted under the
 * "Max" key; all where-condition handling comes from the base class.
 */
using alnevan.galnelio.entity.aggregate;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.visual
{
    [System.ComponentModel.Bindable(true)]
    public class MaxItemsField: AggregateItemsField<MaxItemsField>
    {
	    public override AggregateType AggregateType => AggregateType.Max;

	    public MaxItemsField() : base(Names.Max)
	    {
	    }

	    public MaxItemsField(PropertyCollection properties) : base(properties)
	    {
	    }

	    private static class Names
	    {
		    public const string Max = "Max";
	    }
    }
}
