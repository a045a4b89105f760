/*
 * Turns a Contact into a message-participant entity record. It picks the external or the local
 * shape by whether the contact's key id is zero. The local shape also embeds the contact's own
 * entity data, produced by a second converter.
 */
using alnevan.galnelio.contact;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.utility;
namespace alnevan.galnelio.messaging
{
	public class ContactToMessageParticipantEntityDataConverter : IConverter<Contact, EntityData>
	{
		#region Public
		public EntityData Convert( Contact source )
		{
			// A null contact yields null rather than an empty record.
			if ( source == null )
			{
				return null;
			}

			EntityData messageParticipant = null;

			// Create an external contact
			if ( source.Key.Id == 0 )
			{
				// With key id 0 no key, domain or nested contact attribute is written, and Label
				// and ShortLabel both carry the contact's ShortLabel.
				messageParticipant = new EntityData( "alnevan_MessageManager.alnevan_MessageParticipant" ).String( "Type", MessageParticipantType.ExternalContact.ToString( ) ).String( "Email", source.EmailAddress ).String( "FirstName", source.FirstName ).String( "LastName", source.LastName ).String( "Label", source.ShortLabel ).String( "ShortLabel", source.ShortLabel );
			}
			// Create a local contact
			else
			{
				// ShortLabel prefers ContactCompanyLabel and falls back to ShortLabel only when it
				// is null, while Label always takes ShortLabel.
				messageParticipant = new EntityData( "alnevan_MessageManager.alnevan_MessageParticipant" ).String( "Type", MessageParticipantType.LocalContact.ToString( ) ).String( "Email", source.EmailAddress ).String( "Label", source.ShortLabel ).String( "ShortLabel", source.ContactCompanyLabel ?? source.ShortLabel ).String( "ContactCompanyLabel", source.ContactCompanyLabel ).String( "LocalContactKey", source.Key.ToString( ) ).String( "DomainKey", source.Key.DomainKey );

				ContactToEntityDataConverter converterContact = new ContactToEntityDataConverter( false );
				EntityData contactEd = converterContact.Convert( source );

				// Add the DataEntity for the Contact
				messageParticipant.Add( "Contact", contactEd, EntityAttributeDataItemState.Unpaired );
			}

			return messageParticipant;
		}
		#endregion
	}
}
