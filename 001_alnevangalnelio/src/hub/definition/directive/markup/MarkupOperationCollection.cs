/*
 * Collection of markup operations whose factory matches each entry's property name against the
 * Names constant of each operation class. Because of this, the name a class passes to its base and
 * the name switched on here come from the same constant.
 */
using alnevan.galnelio.property;


namespace alnevan.galnelio.hub.definition.directive.markup
{
	public class MarkupOperationCollection : PropertiedCollection<MarkupOperation>
	{
		public MarkupOperationCollection(string name) : base(name, createOperation)
		{
		}

		public MarkupOperationCollection(PropertyCollection properties) : base(properties, createOperation)
		{
		}

		private static MarkupOperation createOperation(PropertyCollection properties)
		{
			switch (properties.PropertyName)
			{
				case SyncComment.Names.SyncComment:
					return new SyncComment(properties);
				case Merge.Names.Merge:
					return new Merge(properties);
				case PublishDraft.Names.PublishDraft:
					return new PublishDraft(properties);
				case EndCollaboration.Names.EndCollaboration:
					return new EndCollaboration(properties);
				case AutoCreateComment.Names.AutoCreateComment:
					return new AutoCreateComment(properties);

			}
			// Names with no case give null rather than an exception.
			return null;
		}
	}
}
