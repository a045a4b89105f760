/*
 * A Min aggregate named "Min"; AggregateDefCollection rebuilds a stored "Min" child as this type,
 * whose AggregateType is Min.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.entity.aggregate
{
    public class MinDef : AggregateDef
	{
        internal static class Names
        {
            public const string Min = "Min";
        }
        public override AggregateType AggregateType
        {
            get { return AggregateType.Min; }
        }

        public MinDef() : base(Names.Min)
		{
		}
        public MinDef(PropertyCollection properties) : base(properties)
        {
        }
    }
}
