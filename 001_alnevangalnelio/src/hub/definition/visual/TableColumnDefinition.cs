/*
 * Describes one table column in a property collection named ColumnDefinition: an optional
 * label-column flag and width, minimum width, maximum width and margin values. The sizes are kept
 * as strings and are not parsed or checked here, and each setter returns the instance so calls can
 * be chained. Table wraps stored column collections in this type through its createColumn factory.
 */
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.report;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.visual
{								
	[Bindable(true)]
	public class TableColumnDefinition : Propertied
	{						
		[Bindable(true)]
		public bool? IsLabelColumn()
		{
			// No default is supplied, so an unset flag reads as null, which callers can tell apart
			// from an explicit false.
			return Properties.BoolOrDefault(Names.IsLabelColumn);
		}

		public TableColumnDefinition IsLabelColumn(bool? isLabelColumn)
		{
			Properties.Bool(Names.IsLabelColumn, isLabelColumn);
			return this;
		}

		#region Width (Width)

		[Bindable(true)]
		public string Width()
		{
			return Properties.String(Names.Width);
		}

		public TableColumnDefinition Width(string width)
		{
			Properties.String(Names.Width, width);
			return this;
		}

		#endregion /Width (Width)

		#region MinWidth (MinWidth)

		[Bindable(true)]
		public string MinWidth()
		{
			return Properties.String(Names.MinWidth);
		}

		public TableColumnDefinition MinWidth(string minWidth)
		{
			Properties.String(Names.MinWidth, minWidth);
			return this;
		}

		#endregion /MinWidth (MinWidth)

		#region MaxWidth (MaxWidth)

		[Bindable(true)]
		public string MaxWidth()
		{
			return Properties.String(Names.MaxWidth);
		}

		public TableColumnDefinition MaxWidth(string maxWidth)
		{
			Properties.String(Names.MaxWidth, maxWidth);
			return this;
		}

		#endregion /MaxWidth (MaxWidth)

		#region Margin (Margin)
		[Bindable(true)]
		[ThicknessEditor]
		public string Margin()
		{
			// ThicknessEditor marks how the value is edited; the value itself stays a plain
			// string.
			return Properties.String(Names.Margin);
		}

		public TableColumnDefinition Margin(string margin)
		{
			Properties.String(Names.Margin, margin);
			return this;
		}

		#endregion /Margin (Margin)


		/// <summary>
		/// The parameterless constructor names the bag ColumnDefinition; the other wraps an
		/// existing collection.
		/// </summary>
		public TableColumnDefinition()
			: base(Names.ColumnDefinition)
		{ }

		public TableColumnDefinition(PropertyCollection properties)
			: base(properties)
		{ }

		private static class Names
		{
			public const string ColumnDefinition = nameof(ColumnDefinition);
			public const string Width = nameof(Width);
			public const string MinWidth = nameof(MinWidth);
			public const string MaxWidth = nameof(MaxWidth);
			public const string Margin = nameof(Margin);
			public const string IsLabelColumn = nameof(IsLabelColumn);
		}
	}
}
