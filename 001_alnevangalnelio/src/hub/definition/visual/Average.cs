/*
 * An Aggregate that reports Average as its AggregateType and uses "Average" both as its root key
 * and as its Type, replacing the base "Aggregate" value.
 */
using alnevan.galnelio.entity.aggregate;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.visual
{
    [System.ComponentModel.Bindable(true)]
	public class Average : Aggregate<Average>
	{
		public override string Type => Names.Average;
		public override AggregateType AggregateType => AggregateType.Average;

		public Average() : base(Names.Average)
		{
		}

		public Average(PropertyCollection properties) : base(properties)
		{
		}

		private static class Names
		{
			public const string Average = "Average";
		}
	}
}
