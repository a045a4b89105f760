/*
 * Holds a versioning mode for references in a property bag named Versioning. The
 * ReferencesVersioningMode enum is stored under the Mode key, and the setter returns the instance
 * for chaining.
 */
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.report;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.visual
{								
	[Bindable(true)]
	public class ReferencesVersioning : Propertied, IBuild
	{								
		public ReferencesVersioning()
			: base(Names.Versioning)
		{ }

		public ReferencesVersioning(PropertyCollection properties)
			: base(properties)
		{ }

		/// <summary>
		/// Builds its own PropertyCollection from the source's properties instead of reusing the
		/// source's collection object.
		/// </summary>
		public ReferencesVersioning(ReferencesVersioning versioning)
			: base(new PropertyCollection(versioning.Properties))
		{ }

		#region referencesMode (Mode)

		[Bindable(true)]
		public ReferencesVersioningMode Mode()
		{
			// When no Mode has been stored, the getter yields ReferencesVersioningMode.Default, so
			// an untouched instance reads as Default.
			return Properties.EnumOrDefault<ReferencesVersioningMode>(Names.Mode, ReferencesVersioningMode.Default);
		}

		public ReferencesVersioning Mode(ReferencesVersioningMode mode)
		{
			Properties.Enum(Names.Mode, mode);
			return this;
		}

		#endregion /referencesMode (Mode)

		private static class Names
		{
			public const string Versioning = nameof(Versioning);
			public const string Mode = "Mode";
		}

		void IBuild.Prepare()
		{
		}
	}
}
