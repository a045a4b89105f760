/*
 * The base for transport events, each carrying an event name and an optional "On" value. Create
 * chooses the concrete type from a collection's property name, and TransportEventCollection uses
 * Create to turn stored items into typed events.
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.directive.transport
{
	public abstract class TransportEvent : Propertied
	{
		[Bindable(true)]
		public string Event()
		{
			return Properties.String(Names.Event);
		}

		public TransportEvent Event(string @event)
		{
			Properties.String(Names.Event, @event);
			return this;
		}

		[Bindable(true)]
		public TransportEventOn? On()
		{
			// Returns null when "On" is not stored.
			return Properties.EnumOrNull<TransportEventOn>(Names.On);
		}

		public TransportEvent On(TransportEventOn? on)
		{
			Properties.Enum(Names.On, on);
			return this;
		}

		public TransportEvent(string name) : base(name) { }

		public TransportEvent(PropertyCollection properties) : base(properties) { }

		/// <summary>
		/// Only "Complete" is recognised; any other property name makes this return null.
		/// </summary>
		public static TransportEvent Create(PropertyCollection properties)
		{
			switch (properties.PropertyName)
			{
				case CompleteEvent.Names.Complete: return new CompleteEvent(properties);
			}

			return null;
		}

		private static class Names
		{
			public const string On = "On";
			public const string Event = "Event";
		}
	}

	/// <summary>
	/// A collection named "Events" whose items are built through TransportEvent.Create.
	/// </summary>
	public class TransportEventCollection : PropertiedCollection<TransportEvent>
	{
		public TransportEventCollection() : base(Names.Events, TransportEvent.Create) { }

		public TransportEventCollection(PropertyCollection properties) : base(properties, TransportEvent.Create) { }

		private static class Names
		{
			public const string Events = "Events";
		}
	}

}
