/*
 * Wraps an email address that is trimmed and validated whenever it is assigned. Construction and
 * the Address setter throw on invalid input; Parse throws, while TryParse and ParseNoException
 * report failure through false or null. Validity means a length of 1 to 255 that also passes
 * EmailHelper's pattern. The == operator compares addresses, while Equals keeps the inherited
 * reference comparison.
 */
using System;
using JetBrains.Annotations;

namespace alnevan.galnelio.email
{
    [PublicAPI]
    public class EmailAddress
    {
        #region Constants

        private const int MaxEmailAddressLength = 255;
        private const int MinEmailAddressLength = 1;

        #endregion

        #region Properties

        private string _address;

        /// <summary>
        /// The getter returns null only for an instance made with the parameterless constructor.
        /// </summary>
        public string Address {
            get { return _address; }
            set
            {
                if (value != null) { value = value.Trim(); }
                if (value == null || !IsValidEmailAddress(value))
                {
                    throw new Exception(string.Format("The email address ({0}) is invalid.", value));
                }
                _address = value;
            }
        }

        #endregion

        #region Public Static Functions

        public static EmailAddress Parse(string emailAddress)
        {
            return new EmailAddress(emailAddress);
        }

        public static EmailAddress ParseNoException(string emailAddress)
        {
            EmailAddress emailAddr;
            if (TryParse(emailAddress, out emailAddr))
            {
                return emailAddr;
            }
            return null;
        }

        /// <summary>
        /// Validates the string as given, before any trimming. When it passes, the constructor runs
        /// the same check again on the trimmed value.
        /// </summary>
        public static bool TryParse(string emailAddress, out EmailAddress result)
        {
            if (IsValidEmailAddress(emailAddress))
            {
                result = new EmailAddress(emailAddress);
                return true;
            }
            else
            {
                result = null;
                return false;
            }
        }

        #endregion

        #region Operators

        /// <summary>
        /// Two nulls are equal, and one null against a non-null is unequal. Otherwise the Address
        /// strings are compared with string ==, which is ordinal and case-sensitive.
        /// </summary>
        public static bool operator ==(EmailAddress addr1, EmailAddress addr2)
        {
            bool equality = false;

            if (((object)addr1 == null) && ((object)addr2 == null))
            {
                equality = true;
            }
            else if (((object)addr1 != null) && ((object)addr2 != null))
            {
                if (addr1.Address == addr2.Address)
                {
                    equality = true;
                }
            }

            return equality;
        }

        public static bool operator !=(EmailAddress addr1, EmailAddress addr2)
        {
            return (!(addr1 == addr2));
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// Defers to object.Equals, which compares references, so two instances with the same
        /// address are == but not Equals.
        /// </summary>
        public override bool Equals(Object obj)
        {
            return base.Equals(obj);
        }

        /// <summary>
        /// Hashes the stored string, giving 0 for an unset address.
        /// </summary>
        public override int GetHashCode()
        {
            if (_address != null)
            {
                return _address.GetHashCode();
            }
            return 0;
        }

        /// <summary>
        /// Returns null when no address was ever set.
        /// </summary>
        public override string ToString()
        {
            return Address;
        }

        #endregion

        #region Public Static Functions

        /// <summary>
        /// The length bounds are checked before the regex is run.
        /// </summary>
        public static bool IsValidEmailAddress(string emailAddress)
        {
            return ((emailAddress != null) &&
                (emailAddress.Length >= MinEmailAddressLength) &&
                (emailAddress.Length <= MaxEmailAddressLength) &&
                (EmailHelper.IsValidEmailAddress(emailAddress)));
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves the address null; nothing is validated until Address is assigned.
        /// </summary>
        public EmailAddress() { }

        public EmailAddress(string address)
        {
            Address = address;
        }

        /// <summary>
        /// Copying goes through the Address setter, so the value is validated again. A null
        /// argument throws when its Address is read.
        /// </summary>
        public EmailAddress(EmailAddress emailAddress)
        {
            Address = emailAddress.Address;
        }

        #endregion
    }
}
