/*
 * Describes an upload element as a property bag named Upload. Its one setting, the filter spec, is
 * read and written as a string under the FilterSpec key, and the setter returns the instance so
 * calls can be chained.
 */
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.report;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.visual
{								
	[Bindable(true)]
	public class ReferencesUpload : Propertied, IBuild
	{								
		public ReferencesUpload()
			: base(Names.Upload)
		{ }

		public ReferencesUpload(PropertyCollection properties)
			: base(properties)
		{ }

		/// <summary>
		/// Wraps a new PropertyCollection built from the source's properties, so this instance does
		/// not hold the source's collection object itself.
		/// </summary>
		public ReferencesUpload(ReferencesUpload upload)
			: base(new PropertyCollection(upload.Properties))
		{ }

		[Bindable(true)]
		public string FilterSpec()
		{
			return Properties.String(Names.FilterSpec);
		}

		public ReferencesUpload FilterSpec(string filterSpec)
		{
			Properties.String(Names.FilterSpec, filterSpec);
			return this;
		}

		private static class Names
		{
			public const string Upload = "Upload";
			public const string FilterSpec = nameof(FilterSpec);
		}

		void IBuild.Prepare()
		{
		}
	}
}
