/*
 * Typed collection of message actions backed by a property collection. The createMessageAction
 * factory turns each nested entry into a MessageAction. The parameterless constructor starts a new
 * collection named Actions.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition
{
	public class MessageActionCollection : PropertiedCollection<MessageAction>
	{
		private new static class Names
		{
			public const string Actions = "Actions";
		}

		public MessageActionCollection() : base(Names.Actions, createMessageAction)
		{
		}

		public MessageActionCollection(PropertyCollection properties) : base(properties, createMessageAction)
		{
		}

		private static MessageAction createMessageAction(PropertyCollection properties)
		{
			return new MessageAction(properties);
		}
	}
}
