/*
 * Typed collection of attachment reference paths backed by a property collection.
 * createMessageAttachReferencePath turns each nested entry into a MessageAttachReferencePath. The
 * parameterless constructor starts a new collection named ReferencePaths.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition
{
	public class MessageAttachReferencePathCollection : PropertiedCollection<MessageAttachReferencePath>
	{
		private new static class Names
		{
			public const string ReferencePaths = "ReferencePaths";
		}

		public MessageAttachReferencePathCollection() : base(Names.ReferencePaths, createMessageAttachReferencePath)
		{
		}

		public MessageAttachReferencePathCollection(PropertyCollection properties) : base(properties, createMessageAttachReferencePath)
		{
		}

		private static MessageAttachReferencePath createMessageAttachReferencePath(PropertyCollection properties)
		{
			return new MessageAttachReferencePath(properties);
		}
	}
}
