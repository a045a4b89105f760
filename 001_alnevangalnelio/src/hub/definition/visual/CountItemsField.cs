/*
 * An AggregateItemsField whose AggregateType is Count and whose new instances are rooted under the
 * "Count" key; all where-condition handling comes from the base class.
 */
using System.ComponentModel;
using alnevan.galnelio.entity.aggregate;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.visual
{
	[System.ComponentModel.Bindable(true)]
	public class CountItemsField : AggregateItemsField<CountItemsField>
	{
		public override AggregateType AggregateType => AggregateType.Count;

		public CountItemsField() : base(Names.Count)
		{
		}

		public CountItemsField(PropertyCollection properties) : base(properties)
		{
		}

		private static class Names
		{
			public const string Count = "Count";
		}
	}
}
