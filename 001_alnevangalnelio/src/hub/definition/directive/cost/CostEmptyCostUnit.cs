/*
 * Cost operation named "EmptyCostUnit" that records a path and a cost unit, both as plain strings
 * in its property collection. Its fluent setters return the same instance.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.directive.cost
{
	[Bindable(true)]
	public class CostEmptyCostUnit : CostOperation
	{
		protected static class Names
		{
			public const string EmptyCostUnit = "EmptyCostUnit";

			public const string Path = "Path";
			public const string CostUnit = "CostUnit";
		}

		[Bindable(true)]
		[PathEditor]
		public string Path()
		{
			return this.Properties.String(Names.Path);
		}

		public CostEmptyCostUnit Path(string value)
		{
			this.Properties.String(Names.Path, value);

			return this;
		}

		[Bindable(true)]
		[CostUnitEditor]
		public string CostUnit()
		{
			return this.Properties.String(Names.CostUnit);
		}

		public CostEmptyCostUnit CostUnit(string value)
		{
			this.Properties.String(Names.CostUnit, value);

			return this;
		}

		/// <summary>
		/// The name passed to the base must stay "EmptyCostUnit" so CostOperationCollection maps
		/// stored entries back to this class.
		/// </summary>
		public CostEmptyCostUnit() : base(Names.EmptyCostUnit)
		{
		}

		public CostEmptyCostUnit(PropertyCollection properties) : base(properties)
		{
		}
	}
}
