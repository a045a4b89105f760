/*
 * Defines a labeled Tab visual whose label can come from a data tag and is passed through a
 * tokenizer during culturize.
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
	public class Tab : Visual<Tab>, ILabeled
	{						
		public Tab()
			: base(Names.Tab)
		{ }

		public Tab(PropertyCollection properties)
			: base(properties)
		{ }

		public override string Type => Names.Tab;

		#region Label (label)

		[Bindable(true)]
		[LabelEditor]
		public string Label()
		{
			return Properties.String(Names.Label);
		}

		public Tab Label(string label)
		{
			Properties.String(Names.Label, label);
			return this;
		}
		#endregion /Label (label)

		public override void ApplyDataTag(DataTag dataTag)
		{
			base.ApplyDataTag(dataTag);

			// A resolved tag overrides any label; with only a tag name, an empty label becomes the
			// name in braces, such as {Totals}.
			if (dataTag != null)
				Label(dataTag.Label);
			else if (String.IsNullOrEmpty(Label()) && !String.IsNullOrEmpty(DataTag()))
				Label("{" + DataTag() + "}");
		}

		protected override void culturize(Func<string, string> tokenizer)
		{
			base.culturize(tokenizer);

			// The label is tokenized unconditionally, so the tokenizer receives whatever Label()
			// returns, including an empty value, unlike Section, which skips empty labels.
			Label(tokenizer(Label()));
		}

		private static class Names
		{
			public const string Tab = nameof(Tab);
			public const string Label = nameof(Label);
		}
	}
}
