/*
 * Recurrence series element named "Series" holding one flag path. The path is kept as a string
 * property with a fluent setter that returns the same Series.
 */
using alnevan.galnelio.property;
using System.ComponentModel;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.directive.recurrence
{
	[Bindable(true)]
	public class Series : Propertied
	{
		public static class Names
		{
			/// <summary>
			/// Names.Series is the element name passed to the base constructor.
			/// </summary>
			public const string Series = "Series";
			public const string FlagPath = "FlagPath";
		}

		[Bindable(true)]
		[PathEditor]
		public string FlagPath()
		{
			return this.Properties.String(Names.FlagPath);
		}

		public Series FlagPath(string flagPath)
		{
			this.Properties.String(Names.FlagPath, flagPath);
			return this;
		}

		public Series() : base(Names.Series)
		{
		}

		public Series(PropertyCollection properties): base(properties)
		{
		}
	}
}
