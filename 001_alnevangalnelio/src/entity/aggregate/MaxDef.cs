/*
 * A Max aggregate named "Max"; AggregateDefCollection rebuilds a stored "Max" child as this type,
 * whose AggregateType is Max.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.entity.aggregate
{
    public class MaxDef : AggregateDef
	{
        internal static class Names
        {
            public const string Max = "Max";
        }
        public override AggregateType AggregateType
        {
            get { return AggregateType.Max; }
        }

        public MaxDef() : base(Names.Max)
		{
		}
        public MaxDef(PropertyCollection properties) : base(properties)
        {
        }
    }
}
