/*
 * Holds summary license counts and dates for one product and serves as the base of
 * ProductLicenseInfo.
 */
using alnevan.galnelio.app;
using System;

namespace alnevan.galnelio.license
{
    public class ProductLicenseInfoSimple
    {
        public string ProductName { get; set; }

        public string ProductLabel { get; set; }

        public long TotalLicenses { get; set; }

        public long AssignedLicenses { get; set; }

        public DateTime PurchasedDate { get; set; }

        public DateTime RenewalDate { get; set; }

        /// <summary>
        /// Stored as given; nothing here keeps it equal to TotalLicenses minus AssignedLicenses.
        /// </summary>
        public long AvailableLicenses { get; set; }

        public long RenewalPeriodInMonths { get; set; }

        public ProductLicenseInfoSimple()
        {
        }

        /// <summary>
        /// Copies only the summary fields from a full ProductLicenseInfo. The license type, batches
        /// and user list are left out, giving a lighter object of the base type.
        /// </summary>
        public ProductLicenseInfoSimple(ProductLicenseInfo productLicenseInfo)
        {
            this.ProductName = productLicenseInfo.ProductName;
            this.ProductLabel = productLicenseInfo.ProductLabel;
            this.TotalLicenses = productLicenseInfo.TotalLicenses;
            this.AssignedLicenses = productLicenseInfo.AssignedLicenses;
            this.PurchasedDate = productLicenseInfo.PurchasedDate;
            this.RenewalDate = productLicenseInfo.RenewalDate;
            this.AvailableLicenses = productLicenseInfo.AvailableLicenses;
            this.RenewalPeriodInMonths = productLicenseInfo.RenewalPeriodInMonths;
        }
    }
}
