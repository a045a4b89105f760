using System.Collections.Generic;
using alnevan.galnelio.company;
using alnevan.galnelio.entity;
using alnevan.galnelio.file;
using alnevan.galnelio.community;

namespace alnevan.galnelio.contact
{
	/// <summary>
	/// Full contact: header fields plus company, office and profile photo.
	/// </summary>
	public class Contact : ContactHeader
	{
		public Company   Company { get; set; }
		public Office    Office { get; set; }
		public FileItem  ProfilePhoto { get; set; }
		
		public Contact() : this(null) {}

		public Contact(ContactHeader contact) : base(contact) {}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="Contact"/> class, making a deep copy of the given contact
		/// </summary>
		/// <param name="contact">The Contact object to copy from</param>
		public Contact(Contact contact) : base(contact)
		{
			// Defaults are set before the null check so a contact built from null still has
			// non-null company, office and linked entities.
			Company = new Company();
			Office = new Office();
			CommunityLinkedEntities = new List<Entity>();

			if (contact == null)
				return;

			// A photo without a file name is not copied, leaving ProfilePhoto null.
			if (contact.ProfilePhoto != null && !string.IsNullOrEmpty(contact.ProfilePhoto.FileName))
			{
				ProfilePhoto = new FileItem()
				{
					FileName = contact.ProfilePhoto.FileName
				};

				// Reference order: existing batch id, then the source's own source item, else the
				// source photo itself.
				if (!string.IsNullOrEmpty(contact.ProfilePhoto.BatchId))
				{
					ProfilePhoto.BatchId = contact.ProfilePhoto.BatchId;
				}
				else if (contact.ProfilePhoto.SourceFileItem != null)
				{
					ProfilePhoto.SetSourceFileItem(contact.ProfilePhoto.SourceFileItem);
				}
				else
				{
					ProfilePhoto.SetSourceFileItem(contact.ProfilePhoto);
				}
			}

			// deep copy the Company
			Company = new Company(contact.Company);

			// deep copy the Office
			Office = new Office(contact.Office);
		}
	}
}
