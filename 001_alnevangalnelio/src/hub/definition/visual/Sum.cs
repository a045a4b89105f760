/*
 * Declares an aggregate visual fixed to AggregateType.Sum, whose Type and creation name are both
 * Sum. Everything else comes from Aggregate.
 */
namespace alnevan.galnelio.hub.definition.visual;

using System.ComponentModel;
using alnevan.galnelio.entity.aggregate;
using alnevan.galnelio.property;

[Bindable(true)]
public class Sum : Aggregate<Sum>
{
    public override string Type => nameof(Sum);

    public override AggregateType AggregateType => AggregateType.Sum;

    public Sum() : base(Names.Sum)
    {
    }

    public Sum(PropertyCollection properties) : base(properties)
    {
    }

    private static class Names
    {
        public const string Sum = nameof(Sum);
    }
}
