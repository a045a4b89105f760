/*
 * Markup operation "AutoCreateComment" holding a single items path under the ItemsPath key.
 * MarkupOperationCollection uses Names.AutoCreateComment to pick this class when loading stored
 * entries, so that constant and the base name must agree.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.directive.markup
{
	[Bindable(true)]

	public class AutoCreateComment : MarkupOperation
	{
		public static class Names
		{
			public const string AutoCreateComment = "AutoCreateComment";
			public const string ItemsPath = "ItemsPath";
		}

		[Bindable(true)]
		[PathEditor]

		public string ItemsPath()
		{
			return this.Properties.String(Names.ItemsPath);
		}

		public AutoCreateComment ItemsPath(string value)
		{
			this.Properties.String(Names.ItemsPath, value);
			return this;
		}

		public AutoCreateComment() : base(Names.AutoCreateComment)
		{
		}

		public AutoCreateComment(PropertyCollection properties) : base(properties)
		{
		}
	}
}
