/*
 * An AggregateItemsField whose AggregateType is Average and whose new instances are rooted under
 * the "Average" key; all where-condition handling comes from the base class.
 */
using alnevan.galnelio.entity.aggregate;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.visual
{
    [System.ComponentModel.Bindable(true)]
    public class AverageItemsField : AggregateItemsField<AverageItemsField>
    {
	    public override AggregateType AggregateType => AggregateType.Average;

	    public AverageItemsField() : base(Names.Average)
	    {
	    }

	    public AverageItemsField(PropertyCollection properties) : base(properties)
	    {
	    }
	    
	    private static class Names
	    {
		    public const string Average = "Average";
	    }
    }
}
