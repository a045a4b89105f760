/*
 * Describes the source side of a recurrence, stored under the name "From": a definition path, a
 * child path, and paths to start and end dates. When a date path property yields null, its getter
 * substitutes a default from DefaultRecurrencePaths. The other values are returned exactly as
 * stored.
 */
using alnevan.galnelio.property;
using System.ComponentModel;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.directive.recurrence
{
	[Bindable(true)]
	public class RecurrenceFrom : Propertied
	{
		/// <summary>
		/// Fallback date paths, used only when the stored value is null. They are private, so
		/// RecurrenceTo keeps its own copy.
		/// </summary>
		private static class DefaultRecurrencePaths
		{
			public const string StartDate = "Date";
			public const string EndDate = "EndDate";
		}

		public static class Names
		{
			public const string RecurrenceFrom = "From";
			public const string DefinitionPath = "DefinitionPath";
			public const string ChildPath = "ChildPath";
			public const string StartDatePath = "StartDatePath";
			public const string EndDatePath = "EndDatePath";
		}

		[Bindable(true)]
		[PathEditor]
		public string StartDatePath()
		{
			// If String yields null here, the result is "Date". An explicitly stored path is
			// returned unchanged.
			return this.Properties.String(Names.StartDatePath) ?? DefaultRecurrencePaths.StartDate;
		}

		public RecurrenceFrom StartDatePath(string startDate)
		{
			this.Properties.String(Names.StartDatePath, startDate);
			return this;
		}

		[Bindable(true)]
		[PathEditor]
		public string EndDatePath()
		{
			// Same fallback for the end date: a null value becomes "EndDate".
			return this.Properties.String(Names.EndDatePath) ?? DefaultRecurrencePaths.EndDate;
		}

		public RecurrenceFrom EndDatePath(string endDate)
		{
			this.Properties.String(Names.EndDatePath, endDate);
			return this;
		}

		[Bindable(true)]
		[PathEditor]
		public string ChildPath()
		{
			return this.Properties.String(Names.ChildPath);
		}

		public RecurrenceFrom ChildPath(string childPath)
		{
			this.Properties.String(Names.ChildPath, childPath);
			return this;
		}

		[Bindable(true)]
		[PathEditor]
		public string DefinitionPath()
		{
			return this.Properties.String(Names.DefinitionPath);
		}

		public RecurrenceFrom DefinitionPath(string definition)
		{
			this.Properties.String(Names.DefinitionPath, definition);
			return this;
		}

		public RecurrenceFrom() : base(Names.RecurrenceFrom)
		{
		}

		public RecurrenceFrom(PropertyCollection properties) : base(properties)
		{
		}
	}
}
