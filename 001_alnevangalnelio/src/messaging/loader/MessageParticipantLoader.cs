/*
 * Converts MessageParticipant objects to and from XML and builds them from entities. createFromXml
 * and createXml use the same element names: participant type, email, nested key and contact
 * elements, group fields, label, domain keys and ids. Nested keys and contacts go through
 * EntityKeyLoader and ContactLoader, which are given this loader's Session.
 * GetParticipantFromEntity reads entity attributes instead and sets only those the entity has,
 * along with its key.
 */
using System.Xml.Linq;
using alnevan.galnelio.contact.loader;
using alnevan.galnelio.email;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.messaging.loader
{
	/// <summary>
	/// Provides functionality to load a MessageParticipant
	/// </summary>
	public class MessageParticipantLoader : LoaderBase<MessageParticipant>
	{
		// life cycle

		/// <summary>
		/// Constructor
		/// </summary>
		public MessageParticipantLoader()
			: base("Participant", "Participants")
		{ }

		/// <summary>
		/// Creates the fields of the given MessageParticipant from the containing Xml
		/// </summary>
		/// <param name="messageParticipantXml">The Xml to create the MessageParticipant fields from</param>
		/// <param name="messageParticipant">The MessageParticipant to create from the given Xml</param>
		protected override void createFromXml(XElement messageParticipantXml, MessageParticipant messageParticipant)
		{
			// EmailAddress is passed as the fallback value when the ParticipantType text is
			// parsed.
			messageParticipant.ParticipantType =
				EnumHelper<MessageParticipantType>.Parse(messageParticipantXml.GetString("ParticipantType"), MessageParticipantType.EmailAddress);

			string mpEmailAddress = messageParticipantXml.GetString("EmailAddress");
			// An empty EmailAddress element leaves the property untouched instead of building an
			// address from an empty string.
			if(!string.IsNullOrEmpty(mpEmailAddress))
				messageParticipant.EmailAddress = new EmailAddress(mpEmailAddress);

			// Nested keys and the contact are parsed only when their element exists, so an absent
			// element leaves the property as it was.
			XElement communityContactKeyXml = messageParticipantXml.Element("CommunityContactKey");
			if(communityContactKeyXml != null)
			{
				EntityKeyLoader entityKeyLoader = new EntityKeyLoader(Session);
				messageParticipant.CommunityContactKey = entityKeyLoader.CreateFromXml(communityContactKeyXml);
			}

			XElement localContactKeyXml = messageParticipantXml.Element("LocalContactKey");
			if(localContactKeyXml != null)
			{
				EntityKeyLoader entityKeyLoader = new EntityKeyLoader(Session);
				messageParticipant.LocalContactKey = entityKeyLoader.CreateFromXml(localContactKeyXml);
			}

			XElement contactXml = messageParticipantXml.Element("Contact");
			if(contactXml != null)
			{
				ContactLoader contactLoader = new ContactLoader(Session);
				messageParticipant.Contact = contactLoader.CreateFromXml(contactXml);
			}

			messageParticipant.GroupName = messageParticipantXml.GetString("GroupName");
			messageParticipant.GroupId = messageParticipantXml.GetLong("GroupId");
			messageParticipant.GroupPartitionId = messageParticipantXml.GetLong("GroupPartitionId");
			messageParticipant.Label = messageParticipantXml.GetString("Label");
			messageParticipant.DomainKey = messageParticipantXml.GetString("DomainKey");
			messageParticipant.PersonalDomainKey = messageParticipantXml.GetString ("PersonalDomainKey");

			// Id and MessageParticipantId are read with TryGetLong rather than GetLong, and
			// createXml writes them without the 0 default argument that the group ids get.
			messageParticipant.Id = messageParticipantXml.TryGetLong("Id");
			messageParticipant.MessageParticipantId = messageParticipantXml.TryGetLong("MessageParticipantId");
		}

		/// <summary>
		/// Creates the Xml containing the given MessageParticipant
		/// </summary>
		/// <param name="messageParticipant">A MessageParticipant</param>
		/// <param name="messageParticipantXml">The Xml element to write the MessageParticipant to</param>
		protected override void createXml(MessageParticipant messageParticipant, XElement messageParticipantXml)
		{
			// The enum is written by name, which is the text form createFromXml parses back.
			messageParticipantXml.SetValue("ParticipantType", messageParticipant.ParticipantType.ToString());

			if(messageParticipant.EmailAddress != null)
				messageParticipantXml.SetValue("EmailAddress", messageParticipant.EmailAddress);

			// The nested element names CommunityContactKey, LocalContactKey and Contact must match
			// the names createFromXml looks up, or a round trip loses these values.
			if(messageParticipant.CommunityContactKey != null)
			{
				EntityKeyLoader entityKeyLoader = new EntityKeyLoader(Session);
				messageParticipantXml.Add(entityKeyLoader.CreateXml(messageParticipant.CommunityContactKey, "CommunityContactKey"));
			}

			if(messageParticipant.LocalContactKey != null)
			{
				EntityKeyLoader entityKeyLoader = new EntityKeyLoader(Session);
				messageParticipantXml.Add(entityKeyLoader.CreateXml(messageParticipant.LocalContactKey, "LocalContactKey"));
			}

			if(messageParticipant.Contact != null)
			{
				ContactLoader contactLoader = new ContactLoader(Session);
				messageParticipantXml.Add(contactLoader.CreateXml(messageParticipant.Contact, "Contact"));
			}

			messageParticipantXml.SetValue("GroupName", messageParticipant.GroupName);
			messageParticipantXml.SetValue("GroupId", messageParticipant.GroupId, 0L);
			messageParticipantXml.SetValue("GroupPartitionId", messageParticipant.GroupPartitionId, 0L);
			messageParticipantXml.SetValue("Label", messageParticipant.Label);
			messageParticipantXml.SetValue("DomainKey", messageParticipant.DomainKey);
			messageParticipantXml.SetValue("PersonalDomainKey", messageParticipant.PersonalDomainKey);
			messageParticipantXml.SetValue("Id", messageParticipant.Id);
			messageParticipantXml.SetValue("MessageParticipantId", messageParticipant.MessageParticipantId);
		}
		
		/// <summary>
		/// Converts the given entity into a MessageParticipant
		/// </summary>
		/// <param name="entity">The entity</param>
		public static MessageParticipant GetParticipantFromEntity(Entity entity)
		{
			MessageParticipant messageParticipant = new MessageParticipant();
			// Only the key and the attributes the entity actually has are copied; every other
			// property keeps its MessageParticipant default.
			messageParticipant.Key = entity.Key;

			if(entity.HasAttribute("Contact"))
			{
				// A Contact attribute with no first entity value leaves Contact unset.
				Entity contactEntity = entity.GetValueEntityFirst("Contact");
				if(contactEntity != null)
				{
					// This static method has no Session of its own, so ContactLoader gets null.
					ContactLoader contactLoader = new ContactLoader(null);
					messageParticipant.Contact = contactLoader.CreateFromEntity(contactEntity);
				}
			}

			// Key attributes are read as text and wrapped in new EntityKey objects, unlike
			// createFromXml, which parses nested key elements with EntityKeyLoader.
			if(entity.HasAttribute("CommunityContactKey"))
				messageParticipant.CommunityContactKey = new EntityKey(entity.GetValueText("CommunityContactKey"));

			if(entity.HasAttribute("DomainKey"))
			{
				messageParticipant.DomainKey = entity.GetValueText("DomainKey");
			}

			// Email must be present and non-empty, matching the empty check in createFromXml.
			if(entity.HasAttribute("Email") && !string.IsNullOrEmpty(entity.GetValueText("Email")))
				messageParticipant.EmailAddress = new EmailAddress(entity.GetValueText("Email"));

			if(entity.HasAttribute("GroupName"))
				messageParticipant.GroupName = entity.GetValueText("GroupName");

			if(entity.HasAttribute("GroupPartitionId"))
			{
				// The raw value is parsed from its text, so a null or non-numeric value gives 0.
				// For example, "42" gives 42 and "abc" gives 0, because TryParse sets its out
				// value to 0 on failure.
				long groupPartitionId = 0;
				object groupPartitionIdObj = entity.GetAttributeValue("GroupPartitionId");
				if(groupPartitionIdObj != null)
				{
					long.TryParse(groupPartitionIdObj.ToString(), out groupPartitionId);
				}
				messageParticipant.GroupPartitionId = groupPartitionId;
			}


			if(entity.HasAttribute("Label"))
				messageParticipant.Label = entity.GetValueText("Label");

			if(entity.HasAttribute("LocalContactKey"))
				messageParticipant.LocalContactKey = new EntityKey(entity.GetValueText("LocalContactKey"));

			if(entity.HasAttribute("PersonalDomainKey"))
				messageParticipant.PersonalDomainKey = entity.GetValueText("PersonalDomainKey");

			// Type is parsed without a fallback value, unlike ParticipantType in createFromXml.
			if(entity.HasAttribute("Type"))
				messageParticipant.ParticipantType = EnumHelper<MessageParticipantType>.Parse(entity.GetValueText("Type"));

			return messageParticipant;
		}
	}
}
