/*
 * A property-backed list of Value items whose default collection name is "Values"; every stored
 * item is rebuilt as a plain Value by createValue.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.valueset;

public class ValueCollection : PropertiedCollection<Value>
{
	public ValueCollection() : base(Names.Values, createValue)
	{
	}

	public ValueCollection(PropertyCollection properties) : base(properties, createValue)
	{
	}

	private static Value createValue(PropertyCollection properties)
	{
		return new Value(properties);
	}

	private static class Names
	{
		public const string Values = "Values";
	}	
}
