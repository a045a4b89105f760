/*
 * Contact summary kept in a property collection. Each label, the id and the photo guid has a
 * getter and a same-named setter. The setter writes the entry under the matching key and returns
 * the instance, so calls chain, as in new ContactInfo().ShortLabel(...).Id(...).
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.contact
{
    public class ContactInfo : Propertied 
    {
	    public string CompanyShortLabel() {
		    return this.Properties.String("CompanyShortLabel");
	    }

	    public ContactInfo CompanyShortLabel(string companyShortLabel) {
		    this.Properties.String("CompanyShortLabel", companyShortLabel);
		    return this;
	    }

	    public string ContactCompanyLabel() {
		    return this.Properties.String("ContactCompanyLabel");
	    }

	    public ContactInfo ContactCompanyLabel(string contactCompanyLabel) {
		    this.Properties.String("ContactCompanyLabel", contactCompanyLabel);
		    return this;
	    }
	
	    public long? Id() {
		    // Gives null when no Id entry is present.
		    return this.Properties.LongOrDefault("Id", null);
	    }

	    public ContactInfo Id(long? id) {
		    this.Properties.Long("Id", id);
		    return this;
	    }

        //ProfilePhotoGuid
	    public Guid? ProfilePhotoGuid() {
		    return this.Properties.GuidOrDefault("ProfilePhotoGuid", null);
	    }

	    public ContactInfo ProfilePhotoGuid(Guid? profilePhotoGuid) {
		    this.Properties.Guid("ProfilePhotoGuid", profilePhotoGuid);
		    return this;
	    }

        //ShortLabel
	    public string ShortLabel() {
		    return this.Properties.String("ShortLabel");
	    }

	    public ContactInfo ShortLabel(string shortLabel) {
		    this.Properties.String("ShortLabel", shortLabel);
		    return this;
	    }

        /// <summary>
        /// Passes "ContactInfo" to the base constructor; the other constructor wraps an existing
        /// PropertyCollection instead.
        /// </summary>
        public ContactInfo() : base("ContactInfo")
	    {
		
	    }

	    public ContactInfo(PropertyCollection properties) : base(properties)
	    {
		
	    }
    }
}
