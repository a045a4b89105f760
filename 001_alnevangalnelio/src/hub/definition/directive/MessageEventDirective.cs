/*
 * Adds an event name, stored under "Event", to a message directive and gives the directive the
 * name "MessageEvent"; every other message setting comes from MessageDirective.
 */
using System;
using System.ComponentModel;

using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.directive
{
	[Bindable(true)]
	public class MessageEventDirective: MessageDirective
	{
		private static class Names
		{
			public const string MessageEvent = "MessageEvent";

			public const string Event = "Event";
		}

		#region "Event"
		[Bindable(true)]
		public string Event()
		{
			return Properties.String(Names.Event);
		}

		public MessageEventDirective Event(string @event)
		{
			Properties.String(Names.Event, @event);
			return this;
		}
		#endregion

		/// <summary>
		/// Passes the name through MessageDirective's string constructor.
		/// </summary>
		public MessageEventDirective(): base(Names.MessageEvent)
		{
		}

		public MessageEventDirective(PropertyCollection properties): base(properties)
		{
		}
	}
}
