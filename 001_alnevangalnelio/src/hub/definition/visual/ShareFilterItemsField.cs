/*
 * Defines an items field named ShareFilter that has no settings of its own beyond those inherited
 * from ItemsField.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual
{								
	[Bindable(true)]
    public class ShareFilterItemsField : ItemsField<ShareFilterItemsField>
	{								
		public ShareFilterItemsField()
			: base(Names.ShareFilter)
		{ }

		public ShareFilterItemsField(PropertyCollection properties)
			: base(properties)
		{ }

		private static class Names
		{
			public const string ShareFilter = nameof(ShareFilter);			
		}
	}
}
