/*
 * Holds migration settings for a whole workflow definition: the HubDef name and a list of
 * Conversion entries. Conversion() adds one entry and returns this for chaining, creating the
 * backing collection on the first call. Conversions() returns an empty sequence until then, and
 * onPropertiesSet rebuilds the collection from stored properties.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.property;

namespace alnevan.galnelio.workflow.migration
{
	public sealed class WorkflowDefMigration : Propertied
	{
		private ConversionCollection _conversions;

		private static class Names
		{
			public const string WorkflowDefMigration = "WorkflowDefMigration";
			public const string HubDef = "HubDef";
			public const string Conversions = "Conversions";
		}

		public WorkflowDefMigration()
			: base(Names.WorkflowDefMigration)
		{
		}

		public WorkflowDefMigration(PropertyCollection properties)
			: base(properties)
		{
		}

		public WorkflowDefMigration Conversion(Conversion conversion)
		{
			if (_conversions == null)
				_conversions = new ConversionCollection(Properties.New(Names.Conversions));

			_conversions.Add(conversion);
			return this;
		}

		public IEnumerable<Conversion> Conversions()
		{
			// Returns the same collection object that Conversion() adds to, not a snapshot.
			return _conversions ?? Enumerable.Empty<Conversion>();
		}

		public string HubDef()
		{
			return Properties.String(Names.HubDef);
		}
		public WorkflowDefMigration HubDef(string hubDef)
		{
			Properties.String(Names.HubDef, hubDef);
			return this;
		}

		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			var step = Properties.Properties(Names.Conversions);
			if (step != null)
				_conversions = new ConversionCollection(step);
		}
	}
}
