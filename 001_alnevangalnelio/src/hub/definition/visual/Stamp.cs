/*
 * Defines a Stamp field with one setting, whether to show text, kept as a boolean in its property
 * collection.
 */
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.report;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.visual
{								
	[Bindable(true)]
	public class Stamp : Field<Stamp>
	{								
		#region ShowText (ShowText)

		[Bindable(true)]
		public bool ShowText()
		{
			// The flag reads true until false is stored, so text shows by default.
			return Properties.BoolOrDefault(Names.ShowText, true).Value;
		}

		public Stamp ShowText(bool showText)
		{
			Properties.Bool(Names.ShowText, showText);
			return this;
		}
		#endregion /ShowText (ShowText)

		public Stamp()
			: base(Names.Stamp)
		{ }

		public Stamp(PropertyCollection properties)
			: base(properties)
		{ }
		
		public override string Type => Names.Stamp;

		public static class Names
		{
			public const string Stamp = nameof(Stamp);
			public const string ShowText = nameof(ShowText);
		}
	}
}
