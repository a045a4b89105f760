/*
 * Plain data holder for one user of a domain. It covers name, company and email, license and
 * subscription state, activity and pending flags, the last login date, group memberships, and an
 * authentication domain id and key. Every property is either a direct pass-through to its backing
 * field or an auto-property, with no validation or change tracking.
 */
using System;
using System.Collections.Generic;
using alnevan.galnelio.group;

namespace alnevan.galnelio.domain
{
    public class DomainUser
    {
        private string _companyName;
        private string _emailAddress;
        private string _firstName;
        /// <summary>
        /// The constructor starts this as an empty list. However, the Groups setter accepts null,
        /// so code that reassigns it can leave it null.
        /// </summary>
        private List<Group> _groups;
        private bool _hasLicense;
        /// <summary>
        /// Id and SubscriptionId stay 0 until assigned.
        /// </summary>
        private long _id;
        private bool _isActive;
        private bool _isDomainLicense;
        private bool _isEmployee;
        private bool _isPending;
        /// <summary>
        /// The constructor never sets this, so a login date that was never assigned reads as
        /// DateTime.MinValue.
        /// </summary>
        private DateTime _lastLoginDate;
        private string _lastName;
        /// <summary>
        /// LicenseState, Status and UserType are free-form strings. Nothing here limits them to a
        /// fixed set of values.
        /// </summary>
        private string _licenseState;
        private string _status;
        private long _subscriptionId;
        private string _userType;

        public DomainUser()
        {
            Groups = new List<Group>();
        }

        public string CompanyName
        {
            get { return _companyName; }
            set { _companyName = value; }
        }

        public string EmailAddress
        {
            get { return _emailAddress; }
            set { _emailAddress = value; }
        }

        public string FirstName
        {
            get { return _firstName; }
            set { _firstName = value; }
        }

        public List<Group> Groups
        {
            get { return _groups; }
            set { _groups = value; }
        }

        public bool HasLicense
        {
            get { return _hasLicense; }
            set { _hasLicense = value; }
        }

        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public bool IsActive
        {
            get { return _isActive; }
            set { _isActive = value; }
        }

        public bool IsDomainLicense
        {
            get { return _isDomainLicense; }
            set { _isDomainLicense = value; }
        }

        public bool IsEmployee
        {
            get { return _isEmployee; }
            set { _isEmployee = value; }
        }

        public bool IsPending
        {
            get { return _isPending; }
            set { _isPending = value; }
        }

        public DateTime LastLoginDate
        {
            get { return _lastLoginDate; }
            set { _lastLoginDate = value; }
        }

        public string LastName
        {
            get { return _lastName; }
            set { _lastName = value; }
        }

        public string LicenseState
        {
            get { return _licenseState; }
            set { _licenseState = value; }
        }

        public string Status
        {
            get { return _status; }
            set { _status = value; }
        }

        public long SubscriptionId
        {
            get { return _subscriptionId; }
            set { _subscriptionId = value; }
        }

        public string UserType
        {
            get { return _userType; }
            set { _userType = value; }
        }

        /// <summary>
        /// These are auto-properties without explicit backing fields. The id and the key are set
        /// independently, and nothing here keeps them consistent with each other.
        /// </summary>
        public long AuthenticationDomainId { get; set; }
        public string AuthenticationDomainKey { get; set; }
    }
}
