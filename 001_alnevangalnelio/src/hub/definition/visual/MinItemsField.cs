/*
 * Declares an aggregate items field fixed to AggregateType.Min and created under the name Min. All
 * aggregation behaviour comes from AggregateItemsField.
 */
namespace alnevan.galnelio.hub.definition.visual;

using System.ComponentModel;
using alnevan.galnelio.entity.aggregate;
using alnevan.galnelio.property;

[Bindable(true)]
public class MinItemsField : AggregateItemsField<MinItemsField>
{
    public override AggregateType AggregateType => AggregateType.Min;

    public MinItemsField() : base(Names.Min)
    {
    }

    public MinItemsField(PropertyCollection properties) : base(properties)
    {
    }

    private static class Names
    {
        public const string Min = nameof(Min);
    }
}
