/*
 * Defines a collapsible Section visual with a main label, an upper label, a label sizing mode and
 * a start-collapsed flag, all kept in its property collection. ApplyDataTag and culturize adjust
 * the labels after the base class has done its part. The first fills the labels from a data tag,
 * and the second passes them through a tokenizer.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.report;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.ui;

namespace alnevan.galnelio.hub.definition.visual
{								
	[IsCollection(CollectionFilterTypes = new[] { typeof(IItemsField), typeof(Tab), typeof(RadioButton), typeof(ViewDef) })]
	[Bindable(true)]
	public class Section : Visual<Section>, ILabeled
	{						
		public Section()
			: base(Names.Section)
		{ }

		public Section(PropertyCollection properties)
			: base(properties)
		{ }

		#region horizontalLabelSizing (HorizontalLabelSizing)

		[Bindable(true)]
		public HorizontalSizing HorizontalLabelSizing()
		{
			// Unset sizing reads as Auto; the setter also hands Auto to the store as the default,
			// so both sides agree on it.
			return Properties.EnumOrDefault(Names.HorizontalLabelSizing, HorizontalSizing.Auto);
		}

		public Section HorizontalLabelSizing(HorizontalSizing horizontalLabelSizing)
		{
			Properties.Enum(Names.HorizontalLabelSizing, horizontalLabelSizing, HorizontalSizing.Auto);
			return this;
		}
		
		#endregion /horizontalLabelSizing (HorizontalLabelSizing)

		public override string Type => Names.Section;

		#region Label (label)

		[Bindable(true)]
		[LabelEditor]
		public string Label()
		{
			return Properties.String(Names.Label);
		}

		public Section Label(string label)
		{
			Properties.String(Names.Label, label);
			return this;
		}
		#endregion /Label (label)

		#region StartCollapsed

        /// <summary>
        /// Indicates whether this section should start out collapsed.
        /// </summary>
		[Bindable(true)]
        public bool? StartCollapsed()
        {
            // No default is given, so an unset flag comes back as null rather than false.
            return Properties.BoolOrDefault(Names.StartCollapsed);
        }

        /// <summary>
        /// Indicates whether this section should start out collapsed.
        /// </summary>
        public Section StartCollapsed(bool? startCollapsed)
        {
            Properties.Bool(Names.StartCollapsed, startCollapsed);
            return this;
        }

		#endregion /StartCollapsed

		#region LabelUpper

		[Bindable(true)]
		[LabelEditor]
		public string LabelUpper()
		{
			return Properties.String(Names.LabelUpper);
		}

		public Section LabelUpper(string label)
		{
			Properties.String(Names.LabelUpper, label);
			return this;
		}
		#endregion /LabelUpper

		public override void ApplyDataTag(DataTag dataTag)
		{
			base.ApplyDataTag(dataTag);

			// A resolved tag supplies the label directly, and the upper label is cleared to an
			// empty string.
			if (dataTag != null)
			{
				Label(dataTag.Label);
				LabelUpper("");
			}
			else if (!String.IsNullOrEmpty(DataTag()) && String.IsNullOrEmpty(Label()))
			{
				// With only a tag name, an empty label becomes that name in braces, so a tag named
				// Amount gives {Amount}; an existing label is kept.
				Label("{" + DataTag() + "}");
				LabelUpper("");
			}
		}

		protected override void culturize(Func<string, string> tokenizer)
		{
			base.culturize(tokenizer);

			var label = Label();
			// Empty labels and labels starting with [Attribute are left as they are; every other
			// label is replaced by the tokenizer's result.
			if (!String.IsNullOrEmpty(label) && !label.StartsWith("[Attribute"))
				Label(tokenizer(label));

			var labelUpper = LabelUpper();
			if (!String.IsNullOrEmpty(labelUpper) && !labelUpper.StartsWith("[Attribute"))
				LabelUpper(tokenizer(labelUpper));
		}

		private static class Names
		{
			public const string Label = nameof(Label);
			public const string LabelUpper = nameof(LabelUpper);

			public const string Section = nameof(Section);
			public const string StartCollapsed = nameof(StartCollapsed);
			public const string HorizontalLabelSizing = nameof(HorizontalLabelSizing);
		}
	}
}
