/*
 * A recipient collection whose factory chooses the subclass from each stored node's name. A node
 * named To becomes a ToRecipient, a node named CC becomes a CCRecipient, and any other name gives
 * null.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition
{
	public class RecipientCollection : PropertiedCollection<Recipient>
	{
		public RecipientCollection(string name) : base(name, createRecipient)
		{
		}

		public RecipientCollection(PropertyCollection properties) : base(properties, createRecipient)
		{
		}

		private static Recipient createRecipient(PropertyCollection properties)
		{
			switch (properties.PropertyName) {
				case "To":
					return new ToRecipient(properties);
				case "CC":
					return new CCRecipient(properties);
				default:
					return null;
			}
		}
	}
}
