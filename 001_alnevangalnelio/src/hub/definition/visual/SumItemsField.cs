/*
 * Declares the items-field form of Sum, fixed to AggregateType.Sum and created under the name Sum,
 * but without a Type override.
 */
namespace alnevan.galnelio.hub.definition.visual;

using System.ComponentModel;
using alnevan.galnelio.entity.aggregate;
using alnevan.galnelio.property;

[Bindable(true)]
public class SumItemsField : AggregateItemsField<SumItemsField>
{
    public override AggregateType AggregateType => AggregateType.Sum;

    public SumItemsField() : base(Names.Sum)
    {
    }

    public SumItemsField(PropertyCollection properties) : base(properties)
    {
    }

    private static class Names
    {
        public const string Sum = nameof(Sum);
    }
}
