/*
 * Holds a contact's names, display labels, phone and messaging handles, custom fields, account
 * dates and keys, on top of the community entity data from CommunityEntity. The copy constructor
 * passes the source to the base first and then copies values field by field. The default
 * constructor goes through it with null, so every instance starts with a new EntityKey in Key.
 */
using alnevan.galnelio.community;
using alnevan.galnelio.entity;
using System;

namespace alnevan.galnelio.contact
{
	public class ContactHeader: CommunityEntity
	{
		public string EmailAddress { get; set; }
		public bool IsDomainAdmin { get; set; }
		public string FirstName { get; set; }
		public string LastName { get; set; }
		public string MiddleName { get; set; }
		public string Prefix { get; set; }
		public string ShortLabel { get; set; }
		public string ContactCompanyLabel { get; set; }
		public string CompanyContactLabel { get; set; }
		public string LongLabel { get; set; }
		public string DetailLabel { get; set; }
		public string Suffix { get; set; }
		public string Title { get; set; }

		public Guid PersonId { get; set; }
		public DateTime AccountInvitationSentDateTime { get; set; }
		public DateTime ActivationDateTime { get; set; }
		public string Direct { get; set; }
		public string Mobile { get; set; }
		public string Fax { get; set; }
		public string Skype { get; set; }
		public string AIM { get; set; }
		public string YahooMessenger { get; set; }
		public string LiveMessenger { get; set; }
		public string Twitter { get; set; }
		public string Facebook { get; set; }
		public string LinkedIn { get; set; }
		public string CustomText1 { get; set; }
		public string CustomText2 { get; set; }
		public string CustomText3 { get; set; }
		public string CustomLookup1 { get; set; }
		public string CustomLookup2 { get; set; }
		public string CustomLookup3 { get; set; }

		public EntityKey Key { get; set; }
		public EntityKey CompanyKey { get; set; }

		/// <summary>
		/// True when there is no key or its Id is below 1; for example, an Id of 0 counts as empty.
		/// </summary>
		public bool IsEmpty { get { return Key == null || Key.Id < 1; } }

		public ContactHeader() : this(null)
		{

		}

		/// <summary>
		/// With a null source, only Key is set after the base constructor has run with null. Key is
		/// always a new EntityKey, never the source's key. CompanyKey is copied into a new
		/// EntityKey only when the source has one, and otherwise stays null. Only the fields
		/// assigned below are taken from the source; ShortLabel, ContactCompanyLabel,
		/// CompanyContactLabel, LongLabel, DetailLabel and PersonId keep their defaults.
		/// </summary>
		public ContactHeader(ContactHeader contact) : base(contact)
		{
			Key = new EntityKey();
			if (contact == null)
				return;
			if (contact.CompanyKey != null)
				this.CompanyKey = new EntityKey(contact.CompanyKey);
			this.Prefix = contact.Prefix;
			this.FirstName = contact.FirstName;
			this.MiddleName = contact.MiddleName;
			this.LastName = contact.LastName;
			this.EmailAddress = contact.EmailAddress;
			this.Suffix = contact.Suffix;
			this.Title = contact.Title;
			this.EmailAddress = contact.EmailAddress;
			this.Direct = contact.Direct;
			this.Mobile = contact.Mobile;
			this.IsDomainAdmin = contact.IsDomainAdmin;
			this.Fax = contact.Fax;
			this.Skype = contact.Skype;
			this.AIM = contact.AIM;
			this.YahooMessenger = contact.YahooMessenger;
			this.LiveMessenger = contact.LiveMessenger;
			this.Twitter = contact.Twitter;
			this.Facebook = contact.Facebook;
			this.LinkedIn = contact.LinkedIn;
			this.AccountInvitationSentDateTime = contact.AccountInvitationSentDateTime;
			this.ActivationDateTime = contact.ActivationDateTime;
			this.CustomText1 = contact.CustomText1;
			this.CustomText2 = contact.CustomText2;
			this.CustomText3 = contact.CustomText3;
			this.CustomLookup1 = contact.CustomLookup1;
			this.CustomLookup2 = contact.CustomLookup2;
			this.CustomLookup3 = contact.CustomLookup3;
		}
	}

}
