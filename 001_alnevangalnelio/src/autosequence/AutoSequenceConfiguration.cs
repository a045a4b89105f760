/*
 * Describes an automatic sequence: the entity definition and attribute it numbers, plus a
 * zero-padded display width, all stored in a property collection with fluent setters.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.autosequence
{
	public class AutoSequenceConfiguration : Propertied
	{
		private static class Names
		{
			public const string AutoSequence = nameof(AutoSequence);
			public const string EntityDef = nameof(EntityDef);
			public const string AttributeName = nameof(AttributeName);
			public const string Width = nameof(Width);

			/// <summary>
			/// Used by Width() when no width entry is stored.
			/// </summary>
			public const int DefaultWidth = 2;
		}

		public AutoSequenceConfiguration() : base(Names.AutoSequence) { }
		public AutoSequenceConfiguration(PropertyCollection properties) : base(properties) { }

		/// <summary>
		/// Unlike the width, the string getters apply no fallback and return whatever the property
		/// collection gives for an absent entry.
		/// </summary>
		public string EntityDef()
		{
			return Properties.String(Names.EntityDef);
		}

		public AutoSequenceConfiguration EntityDef(string entityDef)
		{
			Properties.String(Names.EntityDef, entityDef);
			return this;
		}

		public string AttributeName()
		{
			return Properties.String(Names.AttributeName);
		}

		public AutoSequenceConfiguration AttributeName(string attributeName)
		{
			Properties.String(Names.AttributeName, attributeName);
			return this;
		}

		public int Width()
		{
			return Properties.IntOrDefault(Names.Width, Names.DefaultWidth).Value;
		}

		public AutoSequenceConfiguration Width(int width)
		{
			Properties.Int(Names.Width, width);
			return this;
		}

		/// <summary>
		/// Builds a standard numeric format string; a width of 2 gives "D2", which formats 7 as
		/// "07", while a width of 5 gives "D5" and "00007".
		/// </summary>
		public string WidthFormat()
		{
			return "D" + Width();
		}
	}
}
