/*
 * A Count aggregate named "Count"; AggregateDefCollection turns a stored "Count" child back into
 * this type, whose AggregateType is Count.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.entity.aggregate
{
    public class CountDef : AggregateDef
	{
        internal static class Names
        {
            public const string Count = "Count";
        }
        public override AggregateType AggregateType
        {
            get { return AggregateType.Count; }
        }

        public CountDef() : base(Names.Count)
		{
		}
        public CountDef(PropertyCollection properties) : base(properties)
        {
        }
    }
}
