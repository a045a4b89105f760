/*
 * Markup merge operation storing a target path under To, a Direction enum that defaults to
 * Direction.None, and a FilterClosed flag given false as its default. Each setter returns this
 * Merge for chaining.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.directive.markup
{
	[Bindable(true)]

	public class Merge : MarkupOperation
	{
		public static class Names
		{
			public const string Merge = "Merge";
			public const string To = "To";
			public const string Direction = "Direction";
			public const string FilterClosed = "FilterClosed";
		}

		[Bindable(true)]
		[PathEditor]

		public string To()
		{
			return this.Properties.String(Names.To);
		}

		public Merge To(string value)
		{
			this.Properties.String(Names.To, value);
			return this;
		}

		[Bindable(true)]

		public Direction Direction()
		{
			// Inside this class the name Direction refers to the method, so the enum type is
			// reached through its namespace as directive.Direction.
			return this.Properties.EnumOrDefault(Names.Direction, directive.Direction.None);
		}

		public Merge Direction(Direction direction)
		{
			this.Properties.Enum(Names.Direction, direction);
			return this;
		}

		[Bindable(true)]
		[PathEditor]

		public bool FilterClosed()
		{
			return this.Properties.BoolOrDefault(Names.FilterClosed, false).Value;
		}

		public Merge FilterClosed(bool value)
		{
			this.Properties.Bool(Names.FilterClosed, value);
			return this;
		}

		public Merge() : base(Names.Merge)
		{
		}

		public Merge(PropertyCollection properties) : base(properties)
		{
		}
	}
}
