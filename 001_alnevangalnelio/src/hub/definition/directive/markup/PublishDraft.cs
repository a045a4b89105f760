/*
 * Markup operation named "PublishDraft" with no fields. The constant in Names is shared with
 * MarkupOperationCollection so stored entries load back as this class.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.directive.markup
{
	[Bindable(true)]

	public class PublishDraft : MarkupOperation
	{
		public static class Names
		{
			public const string PublishDraft = "PublishDraft";
		}

		public PublishDraft() : base(Names.PublishDraft)
		{
		}

		public PublishDraft(PropertyCollection properties) : base(properties)
		{
		}
	}
}
