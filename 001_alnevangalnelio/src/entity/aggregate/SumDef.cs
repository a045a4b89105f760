/*
 * A Sum aggregate named "Sum"; AggregateDefCollection rebuilds a stored "Sum" child as this type,
 * whose AggregateType is Sum.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.entity.aggregate
{
    public class SumDef : AggregateDef
	{
        internal static class Names
        {
            public const string Sum = "Sum";
        }
        public override AggregateType AggregateType
        {
            get { return AggregateType.Sum; }
        }

        public SumDef() : base(Names.Sum)
		{
		}
        public SumDef(PropertyCollection properties) : base(properties)
        {
        }
    }
}
