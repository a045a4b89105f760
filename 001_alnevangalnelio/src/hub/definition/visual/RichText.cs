/*
 * Defines a rich text field whose only own setting is an integer height kept in its property
 * collection.
 */
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.report;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.visual
{								
	[Bindable(true)]
	public class RichText : Field<RichText>
	{								
		public RichText()
			: base(Names.RichText)
		{ }

		public RichText(PropertyCollection properties)
			: base(properties)
		{ }

		public override string Type => Names.RichText;

		[Bindable(true)]
		public int Height()
		{
			// An unset height reads as 200, so calling Height(200) and leaving the height unset
			// give the same result.
			return Properties.IntOrDefault(Names.Height, 200).Value;
		}

		public RichText Height(int height)
		{
			Properties.Int(Names.Height, height);
			return this;
		}
			
		private static class Names
		{
			public const string RichText = nameof(RichText);
			public const string Height = nameof(Height);
		}
	}
}
