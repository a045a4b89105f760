/*
 * Holds a named list of cost asserts and gives PropertiedCollection a factory that picks the
 * assert class from each stored entry's property name.
 */
using alnevan.galnelio.property;


namespace alnevan.galnelio.hub.definition.directive.cost
{
	public class CostAssertCollection : PropertiedCollection<CostAssert>
	{
		public CostAssertCollection(string name) : base(name, createAssert)
		{
		}

		public CostAssertCollection(PropertyCollection properties) : base(properties, createAssert)
		{
		}

		private static CostAssert createAssert(PropertyCollection properties)
		{
			switch (properties.PropertyName)
			{
				case "AdjacentSegmentsTotal":
					return new CostAdjacentSegmentsTotalAssert(properties);
				case "AreAdjacentSegments":
					return new CostAreAdjacentSegmentsAssert(properties);
				case "ItemTotal":
					return new CostItemTotalAssert(properties);
				case "WorkBreakdownTotal":
					return new CostWorkBreakdownTotalAssert(properties);
				// The stored name "SegmentTotal" maps to CostSegmentsTotalAssert. Any new assert
				// needs a case here to be rebuilt.
				case "SegmentTotal":
					return new CostSegmentsTotalAssert(properties);
			}
			// Unrecognised names yield null rather than an exception.
			return null;
		}
	}
}
