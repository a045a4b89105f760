/*
 * Describes one user's license for a product. The header type holds the license and status fields,
 * and UserLicenseInfo adds the user's name and company label.
 */
using System;

namespace alnevan.galnelio.license
{
    public class UserLicenseInfoHeader
    {
        public long DomainUserId { get; set; }

        public UserLicenseStatus Status { get; set; }

        /// <summary>
        /// A text status kept alongside the Status enum; the two are separate properties, and
        /// nothing here links them.
        /// </summary>
        public string LicenseStatus { get; set; }

        public DateTime Expiration { get; set; }

        public string ProductName { get; set; }

        public string ProductLabel { get; set; }

        public long LicenseBatchId { get; set; }

        public long LicenseId { get; set; }

        public string AssigmentToken { get; set; }

        public bool Gifted { get; set; }

        public UserLicenseInfoHeader()
        {
        }
    }

    public class UserLicenseInfo : UserLicenseInfoHeader
    {
        public string UserName { get; set; }

        public string UserFirstName { get; set; }

        public string UserLastName { get; set; }

        public string CompanyLabel { get; set; }

        public UserLicenseInfo()
        {
        }

        /// <summary>
        /// Promotes a header to the full type by copying every header field. UserName,
        /// UserFirstName, UserLastName and CompanyLabel stay null until set.
        /// </summary>
        public UserLicenseInfo(UserLicenseInfoHeader header)
        {
            this.DomainUserId = header.DomainUserId;
            this.Status = header.Status;
            this.LicenseStatus = header.LicenseStatus;
            this.Expiration = header.Expiration;
            this.ProductName = header.ProductName;
            this.ProductLabel = header.ProductLabel;
            this.LicenseBatchId = header.LicenseBatchId;
            this.LicenseId = header.LicenseId;
            this.AssigmentToken = header.AssigmentToken;
            this.Gifted = header.Gifted;
        }
    }
}
