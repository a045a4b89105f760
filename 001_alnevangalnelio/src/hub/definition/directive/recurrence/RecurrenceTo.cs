/*
 * Describes the target side of a recurrence, stored under "To": the entity definition and mapping
 * for created items, a parent path, an instance flag path, and start and end date paths. Every
 * value is a string property with a fluent setter that returns this object.
 */
using alnevan.galnelio.property;
using System.ComponentModel;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.directive.recurrence
{
	[Bindable(true)]
	public class RecurrenceTo : Propertied
	{
		private static class DefaultRecurrencePaths
		{
			public const string StartDate = "Date";
			public const string EndDate = "EndDate";
		}

		public static class Names
		{
			public const string RecurrenceTo = "To";

			public const string Mapping = "Mapping";
			public const string EntityDef = "EntityDef";

			public const string InstanceFlagPath = "InstanceFlagPath";
			public const string ParentPath = "ParentPath";
			/// <summary>
			/// The date path keys are "StartDate" and "EndDate", not the "StartDatePath" and
			/// "EndDatePath" keys RecurrenceFrom uses. Stored target definitions must use these
			/// shorter keys.
			/// </summary>
			public const string StartDatePath = "StartDate";
			public const string EndDatePath = "EndDate";
		}

		[Bindable(true)]
		[PathEditor]
		public string ParentPath()
		{
			return this.Properties.String(Names.ParentPath);
		}

		public RecurrenceTo ParentPath(string parentRecurrence)
		{
			this.Properties.String(Names.ParentPath, parentRecurrence);
			return this;
		}

		[Bindable(true)]
		[PathEditor]
		public string StartDatePath()
		{
			// For example, if the StartDate property yields null, the path "Date" is returned, and
			// if it holds "Begin", that is returned.
			return this.Properties.String(Names.StartDatePath) ?? DefaultRecurrencePaths.StartDate;
		}

		public RecurrenceTo StartDatePath(string startDate)
		{
			this.Properties.String(Names.StartDatePath, startDate);
			return this;
		}

		[Bindable(true)]
		[PathEditor]
		public string EndDatePath()
		{
			// Same fallback for the end date. Here the default path "EndDate" happens to equal the
			// property's own key.
			return this.Properties.String(Names.EndDatePath) ?? DefaultRecurrencePaths.EndDate;
		}

		public RecurrenceTo EndDatePath(string endDate)
		{
			this.Properties.String(Names.EndDatePath, endDate);
			return this;
		}

		[Bindable(true)]
		[PathEditor]
		public string InstanceFlagPath()
		{
			return this.Properties.String(Names.InstanceFlagPath);
		}

		public RecurrenceTo InstanceFlagPath(string instanceFlagPath)
		{
			this.Properties.String(Names.InstanceFlagPath, instanceFlagPath);
			return this;
		}

		[Bindable(true)]
		public string Mapping()
		{
			return this.Properties.String(Names.Mapping);
		}

		public RecurrenceTo Mapping(string childMapping)
		{
			this.Properties.String(Names.Mapping, childMapping);
			return this;
		}

		[Bindable(true)]
		public string EntityDef()
		{
			return this.Properties.String(Names.EntityDef);
		}

		public RecurrenceTo EntityDef(string childEntityDef)
		{
			this.Properties.String(Names.EntityDef, childEntityDef);
			return this;
		}

		/// <summary>
		/// The base name "To" matches RecurrenceFrom's pattern of short element names, "From" and
		/// "To".
		/// </summary>
		public RecurrenceTo() : base(Names.RecurrenceTo)
		{
		}

		public RecurrenceTo(PropertyCollection properties) : base(properties)
		{
		}
	}
}
