/*
 * Wraps a property collection as an event definition, exposing its name, label and type list as
 * getter/setter pairs that read and write entries keyed by the constants in Names. Each setter
 * returns the same Event, so calls can be chained.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.hub.definition
{
	public class Event : property.Propertied
	{
		#region Name

		public string Name()
		{
			return Properties.String(Names.Name);
		}

		public Event Name(string name)
		{
			Properties.String(Names.Name, name);

			return this;
		}
		#endregion
		#region Label

		public string Label()
		{
			return Properties.String(Names.Label);
		}

		public Event Label(string label)
		{
			Properties.String(Names.Label, label);

			return this;
		}
		#endregion
		#region Type

		public IEnumerable<string> Type()
		{
			// Type is kept as a string sequence, and the getter and the setter pass the same false
			// flag to Strings so both sides treat the entry alike.
			return Properties.Strings(Names.Type, false);
		}

		public Event Type(IEnumerable<string> type)
		{
			Properties.Strings(Names.Type, type, false);

			return this;
		}
		#endregion
		#region constructors

		/// <summary>
		/// A new event passes the Event constant to the base constructor, while the other
		/// constructor wraps a collection that already exists.
		/// </summary>
		public Event() : base(Names.Event)
		{
		}

		public Event(property.PropertyCollection properties) : base(properties)
		{
		}
		#endregion
		#region internals

		static class Names
		{
			public const string Event = "Event";

			public const string Name = "Name";

			public const string Type = "Type";

			public const string Label = "Label";
		}
		static class Types
		{
			public const string Default = "Default";

			public const string Trigger = "Trigger";
		}
		#endregion
	}
}
