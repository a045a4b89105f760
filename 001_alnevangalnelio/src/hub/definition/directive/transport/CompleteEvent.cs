/*
 * The transport event named "Complete"; TransportEvent.Create maps that name to this type.
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.directive.transport
{
	[Bindable(true)]
	public class CompleteEvent : TransportEvent
	{
		public CompleteEvent() : base(Names.Complete) { }
		public CompleteEvent(PropertyCollection properties) : base(properties) { }
		internal static class Names
		{
			public const string Complete = "Complete";
		}
	}
}
