/*
 * Defines a status mapping as four plain strings, Source, Target, From and To, stored directly in
 * its property node, and a collection type that turns every child node into a StatusMapping.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.cost
{
	public class StatusMappings : PropertiedCollection<StatusMapping>
	{
		/// <summary>
		/// Either starts an empty collection under the given name or wraps an existing node; both
		/// use the same factory, which never returns null.
		/// </summary>
		public StatusMappings(string collectionName)
			: base(collectionName, createStatusMapping)
		{
		}

		public StatusMappings(PropertyCollection properties)
			: base(properties, createStatusMapping)
		{
		}

		static StatusMapping createStatusMapping(PropertyCollection properties)
			=> new StatusMapping(properties);
	}

	[Bindable(true)]
	public class StatusMapping : Propertied
	{
		/// <summary>
		/// Nothing is cached in fields, so no onPropertiesSet override is needed; every value goes
		/// straight to Properties.
		/// </summary>
		public StatusMapping() : base(Names.StatusMapping)
		{
		}

		public StatusMapping(PropertyCollection properties)
			: base(properties)
		{
		}

		[Bindable(true)]
		public string Source()
			=> Properties.String(Names.Source);

		public StatusMapping Source(string name)
		{
			Properties.String(Names.Source, name);
			return this;
		}

		[Bindable(true)]
		public string Target()
			=> Properties.String(Names.Target);

		public StatusMapping Target(string name)
		{
			Properties.String(Names.Target, name);
			return this;
		}

		[Bindable(true)]
		public string From()
			=> Properties.String(Names.From);

		public StatusMapping From(string name)
		{
			Properties.String(Names.From, name);
			return this;
		}

		[Bindable(true)]
		public string To()
			=> Properties.String(Names.To);

		public StatusMapping To(string name)
		{
			Properties.String(Names.To, name);
			return this;
		}

		static class Names
		{
			public const string StatusMapping = "StatusMapping";
			public const string Source = "Source";
			public const string Target = "Target";
			public const string From = "From";
			public const string To = "To";
		}
	}
}
