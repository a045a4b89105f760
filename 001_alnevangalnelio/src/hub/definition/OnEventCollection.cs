/*
 * Typed collection of event handlers. Unlike the other collections, its parameterless form is
 * replaced by one that takes the collection name from the caller. createOnEvent wraps each nested
 * entry in an OnEvent.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition
{
	public class OnEventCollection : PropertiedCollection<OnEvent>
	{
		public OnEventCollection(string collectionName) : base(collectionName, createOnEvent)
		{
		}

		public OnEventCollection(PropertyCollection properties) : base(properties, createOnEvent)
		{
		}

		private static OnEvent createOnEvent(PropertyCollection properties)
		{
			return new OnEvent(properties);
		}
	}
}
