/*
 * Markup operation named "SyncComment", configured by four string paths: the items path and the
 * id, status and comment paths of markups. Each path is a property in the collection with a fluent
 * setter that returns this object.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.directive.markup
{
	[Bindable(true)]

	public class SyncComment : MarkupOperation
	{
		public static class Names
		{
			public const string SyncComment = "SyncComment";
			public const string ItemsPath = "ItemsPath";
			public const string MarkupIdPath = "MarkupIdPath";
			public const string MarkupStatusPath = "MarkupStatusPath";
			public const string MarkupCommentPath = "MarkupCommentPath";
		}

		[Bindable(true)]
		[PathEditor]

		public string ItemsPath()
		{
			return this.Properties.String(Names.ItemsPath);
		}

		public SyncComment ItemsPath(string value)
		{
			this.Properties.String(Names.ItemsPath, value);
			return this;
		}

		/// <summary>
		/// FileIdPath reads and writes the property keyed MarkupIdPath, so stored definitions use
		/// that key even though the accessor has a different name.
		/// </summary>
		[Bindable(true)]
		[PathEditor]

		public string FileIdPath()
		{
			return this.Properties.String(Names.MarkupIdPath);
		}

		public SyncComment FileIdPath(string value)
		{
			this.Properties.String(Names.MarkupIdPath, value);
			return this;
		}

		[Bindable(true)]
		[PathEditor]

		public string MarkupStatusPath()
		{
			return this.Properties.String(Names.MarkupStatusPath);
		}

		public SyncComment MarkupStatusPath(string value)
		{
			this.Properties.String(Names.MarkupStatusPath, value);
			return this;
		}

		[Bindable(true)]
		[PathEditor]

		public string MarkupCommentPath()
		{
			return this.Properties.String(Names.MarkupCommentPath);
		}

		public SyncComment MarkupCommentPath(string value)
		{
			this.Properties.String(Names.MarkupCommentPath, value);
			return this;
		}

		public SyncComment() : base(Names.SyncComment)
		{
		}

		public SyncComment(PropertyCollection properties) : base(properties)
		{
		}
	}
}
