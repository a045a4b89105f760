/*
 * Describes a "TransportEvent" directive with four string settings: path, event, destination, and
 * the event used when the destination is not found. Each is stored as an entry in the base
 * property collection, and each setter writes one entry and returns the directive for chaining. No
 * state is cached, so every getter reads the current entry.
 */
using alnevan.galnelio.property;
using System;
using System.ComponentModel;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.directive
{
	[Bindable(true)]
	public class TransportEventDirective : Directive
	{
		[Bindable(true)]
		[PathEditor]
		public string Path()
		{
			return base.Properties.String("Path");
		}

		public TransportEventDirective Path(string path)
		{
			base.Properties.String("Path", path);
			return this;
		}

		[Bindable(true)]
		public string Event()
		{
			return base.Properties.String("Event");
		}

		public TransportEventDirective Event(string eventName)
		{
			base.Properties.String("Event", eventName);
			return this;
		}

		[Bindable(true)]
		public string DestinationNotFoundEvent()
		{
			return base.Properties.String("DestinationNotFoundEvent");
		}

		public TransportEventDirective DestinationNotFoundEvent(string destinationNotFoundEvent)
		{
			base.Properties.String("DestinationNotFoundEvent", destinationNotFoundEvent);
			return this;
		}

		[Bindable(true)]
		public string Destination()
		{
			return base.Properties.String("Destination");
		}

		public TransportEventDirective Destination(string destination)
		{
			base.Properties.String("Destination", destination);
			return this;
		}

		/// <summary>
		/// Passes the directive name "TransportEvent" to the base, the same string as
		/// Names.TransportEvent.
		/// </summary>
		public TransportEventDirective()
			: base("TransportEvent")
		{
		}

		public TransportEventDirective(PropertyCollection properties)
			: base(properties)
		{
		}

		/// <summary>
		/// Holds the key strings. The accessors repeat them as literals, so both places must change
		/// together.
		/// </summary>
		private static class Names
		{
			public const string TransportEvent = "TransportEvent";

			public const string Path = "Path";

			public const string Event = "Event";

			public const string DestinationNotFoundEvent = "DestinationNotFoundEvent";

			public const string Destination = "Destination";
		}
	}
}
