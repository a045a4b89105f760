/*
 * An Aggregate that reports Count as its AggregateType and uses "Count" both as its root key and
 * as its Type, replacing the base "Aggregate" value.
 */
using System.ComponentModel;
using alnevan.galnelio.entity.aggregate;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.visual
{
    [System.ComponentModel.Bindable(true)]
	public class Count : Aggregate<Count>
	{
		public override string Type => Names.Count;

		public override AggregateType AggregateType => AggregateType.Count;

		public Count() : base(Names.Count)
		{
		}

		public Count(PropertyCollection properties) : base(properties)
		{
		}

		private static class Names
		{
			public const string Count = "Count";
		}
	}
}
