/*
 * Typed collection of Event entries. The base is given createEvent, so each property collection it
 * holds comes back wrapped as an Event, whether the collection is new and named or built over
 * existing properties.
 */
namespace alnevan.galnelio.hub.definition
{
	public class EventCollection : property.PropertiedCollection<Event>
	{
		public EventCollection(string collectionName) : base(collectionName, createEvent)
		{

		}

		public EventCollection(property.PropertyCollection properties) : base(properties, createEvent)
		{
		}

		private static Event createEvent(property.PropertyCollection properties)
		{
			return new Event(properties);
		}
	}
}
