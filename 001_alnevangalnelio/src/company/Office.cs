/*
 * Holds an office's name, address, contact details and social links on top of CommunityEntity. The
 * copy constructor copies content but not identity, and IsEqualTo compares content only, so a copy
 * and its source compare equal even though their keys differ.
 */
using alnevan.galnelio.address;
using alnevan.galnelio.community;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.company
{
    public class Office : CommunityEntity
    {
        private EntityKey _key = null;
        private string _name = null;
        private Address _address;
        private string _officeEmail = null;
        private string _twitter = null;
        private string _facebook = null;
        private string _linkedIn = null;
        private string _primaryPhone = null;
        private string _alternatePhone = null;
        private string _fax = null;
        private string _notes = null;

        /// <summary>
        /// Empty means no key or a key Id below 1.
        /// </summary>
        public bool IsEmpty { get { return Key == null || Key.Id < 1; } }

        public EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public Address Address
        {
            get { return _address; }
            set { _address = value; }
        }

        public string OfficeEmail
        {
            get { return _officeEmail; }
            set { _officeEmail = value; }
        }

        public string Twitter
        {
            get { return _twitter; }
            set { _twitter = value; }
        }

        public string Facebook
        {
            get { return _facebook; }
            set { _facebook = value; }
        }

        public string LinkedIn
        {
            get { return _linkedIn; }
            set { _linkedIn = value; }
        }

        public string PrimaryPhone
        {
            get { return _primaryPhone; }
            set { _primaryPhone = value; }
        }

        public string AlternatePhone
        {
            get { return _alternatePhone; }
            set { _alternatePhone = value; }
        }

        public string Fax
        {
            get { return _fax; }
            set { _fax = value; }
        }

        public string Notes
        {
            get { return _notes; }
            set { _notes = value; }
        }

        public Office() : this(null) { }

        public Office(Office office) : base(office)
        {
            // Key and Address are set before the null check, so even an office built from null has
            // both; IsEqualTo calls Address.IsEqualTo and relies on Address being non-null.
            Key = new EntityKey();
            Address = new Address();

            if (office == null) { return; }

            this.Name = office.Name;
            // A new Address is built from the source's, so the copy does not share the source's
            // Address object.
            this.Address = new Address(office.Address);
            this.OfficeEmail = office.OfficeEmail;
            this.Twitter = office.Twitter;
            this.Facebook = office.Facebook;
            this.LinkedIn = office.LinkedIn;
            this.PrimaryPhone = office.PrimaryPhone;
            this.AlternatePhone = office.AlternatePhone;
            this.Fax = office.Fax;
            this.Notes = office.Notes;
        }

        /// <summary>
        /// Compares every content field with string ==, which compares values, plus the address;
        /// Key and anything held by CommunityEntity are ignored, and null gives false. Example: two
        /// offices with the same name, email, phones, links, notes and address but keys 5 and 9 are
        /// equal.
        /// </summary>
        public bool IsEqualTo(Office compareOffice)
        {
            return compareOffice != null &&
                Name == compareOffice.Name &&
                OfficeEmail == compareOffice.OfficeEmail &&
                Twitter == compareOffice.Twitter &&
                Facebook == compareOffice.Facebook &&
                LinkedIn == compareOffice.LinkedIn &&
                PrimaryPhone == compareOffice.PrimaryPhone &&
                AlternatePhone == compareOffice.AlternatePhone &&
                Fax == compareOffice.Fax &&
                Notes == compareOffice.Notes &&
                Address.IsEqualTo(compareOffice.Address);
        }
    }
}
