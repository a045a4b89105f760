/*
 * Holds one certification record on top of CommunityEntity: issuing agency, reference number,
 * jurisdiction, classification, type, issue and expiry dates, a link, an all-offices flag and
 * notes, each a plain get/set pair over a private field. The copy constructor passes the source to
 * the base class, gives the copy its own new key and then copies every descriptive field, so a
 * copy matches its source in content but not in identity.
 */
using System;
using alnevan.galnelio.community;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.company
{
    public class Certification : CommunityEntity
    {
        private EntityKey _key = null;
        private string _issuingAgency = null;
        private string _referenceNumber = null;
        private string _jurisdiction = null;
        private string _classification = null;
        private string _type = null;
        /// <summary>
        /// DateTime is a value type, so both dates read as DateTime.MinValue until set, and a copy
        /// carries whatever the source held.
        /// </summary>
        private DateTime _issuedDate;
        private DateTime _expirationDate;
        private string _url = null;
        private bool _isAllOffices;
        private string _notes = null;

        /// <summary>
        /// A certification counts as empty when it has no key or its key Id is below 1, so Id 0 and
        /// any negative Id both give true.
        /// </summary>
        public bool IsEmpty { get { return Key == null || Key.Id < 1; } }

        public EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public string IssuingAgency
        {
            get { return _issuingAgency; }
            set { _issuingAgency = value; }
        }

        public string ReferenceNumber
        {
            get { return _referenceNumber; }
            set { _referenceNumber = value; }
        }

        public string Jurisdiction
        {
            get { return _jurisdiction; }
            set { _jurisdiction = value; }
        }

        public string Classification
        {
            get { return _classification; }
            set { _classification = value; }
        }

        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public DateTime IssuedDate
        {
            get { return _issuedDate; }
            set { _issuedDate = value; }
        }

        public DateTime ExpirationDate
        {
            get { return _expirationDate; }
            set { _expirationDate = value; }
        }

        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }

        public bool IsAllOffices
        {
            get { return _isAllOffices; }
            set { _isAllOffices = value; }
        }

        public string Notes
        {
            get { return _notes; }
            set { _notes = value; }
        }

        /// <summary>
        /// Chains to the copy constructor with null, which sets only a fresh key and leaves every
        /// other field at its default.
        /// </summary>
        public Certification() : this(null) { }

        public Certification(Certification certification) : base(certification)
        {
            // Set before the null check, so every instance has a non-null key; the source's key is
            // never copied, and IsEmpty on a copy depends on the new key alone.
            Key = new EntityKey();

            if (certification == null) { return; }

            this.IssuingAgency = certification.IssuingAgency;
            this.ReferenceNumber = certification.ReferenceNumber;
            this.Jurisdiction = certification.Jurisdiction;
            this.Classification = certification.Classification;
            this.Type = certification.Type;
            this.IssuedDate = certification.IssuedDate;
            this.ExpirationDate = certification.ExpirationDate;
            this.Url = certification.Url;
            this.IsAllOffices = certification.IsAllOffices;
            this.Notes = certification.Notes;
        }
    }
}
