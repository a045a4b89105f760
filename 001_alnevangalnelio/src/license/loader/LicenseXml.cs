namespace alnevan.galnelio.license.loader
{
    /// <summary>
    /// License Xml definition names.
    /// </summary>
    public static class LicenseXml
    {
        /// <summary>
        /// The product licence info.
        /// </summary>
        public const string ProductLicenseInfo = "ProductLicenseInfo";

        /// <summary>
        /// The product license infos.
        /// </summary>
        public const string ProductLicenseInfos = "ProductLicenseInfos";

        /// <summary>
        /// The product label.
        /// </summary>
        public const string ProductLabel = "ProductLabel";

        /// <summary>
        /// The product name.
        /// </summary>
        public const string ProductName = "ProductName";

        /// <summary>
        /// The total licenses.
        /// </summary>
        public const string TotalLicenses = "TotalLicenses";

        /// <summary>
        /// The available licenses.
        /// </summary>
        public const string AvailableLicenses = "AvailableLicenses";

        /// <summary>
        /// The assigned licenses.
        /// </summary>
        public const string AssignedLicenses = "AssignedLicenses";

        /// <summary>
        /// The license batche infos.
        /// </summary>
        public const string LicenseBatcheInfos = "LicenseBatchInfos";

        /// <summary>
        /// The license batch info.
        /// </summary>
        public const string LicenseBatchInfo = "LicenseBatchInfo";

        /// <summary>
        /// The user license info.
        /// </summary>
        public const string UserLicenseInfo = "UserLicenseInfo";

        /// <summary>
        /// The user license infos.
        /// </summary>
        public const string UserLicenseInfos = "UserLicenseInfos";

        /// <summary>
        /// The license status.
        /// </summary>
        public const string LicenseStatus = "LicenseStatus";

        /// <summary>
        /// The license type.
        /// </summary>
        public const string LicenseType = "LicenseType";

        /// <summary>
        /// The expiration.
        /// </summary>
        public const string Expiration = "Expiration";

        /// <summary>
        /// The purchaser first name.
        /// </summary>
        public const string PurchaserFirstName = "PurchaserFirstName";

        /// <summary>
        /// The purchaser last name.
        /// </summary>
        public const string PurchaserLastName = "PurchaserLastName";

        /// <summary>
        /// The purchase date.
        /// </summary>
        public const string PurchaseDate = "PurchaseDate";

        /// <summary>
        /// The purchased.
        /// </summary>
        public const string Purchased = "Purchased";

        /// <summary>
        /// The issued.
        /// </summary>
        public const string Issued = "Issued";

        /// <summary>
        /// The avaialable.
        /// </summary>
        public const string Available = "Available";

        /// <summary>
        /// The gifted.
        /// </summary>
        public const string Gifted = "Gifted";

        /// <summary>
        /// The user first name.
        /// </summary>
        public const string UserFirstName = "UserFirstName";

        /// <summary>
        /// The user last name.
        /// </summary>
        public const string UserLastName = "UserLastName";

        /// <summary>
        /// The user name.
        /// </summary>
        public const string UserName = "UserName";

        /// <summary>
        /// The company label.
        /// </summary>
        public const string CompanyLabel = "CompanyLabel";

        /// <summary>
        /// The status.
        /// </summary>
        public const string Status = "Status";

        /// <summary>
        /// The license batch id.
        /// </summary>
        public const string LicenseBatchId = "LicenseBatchId";

        /// <summary>
        /// The license id.
        /// </summary>
        public const string LicenseId = "LicenseId";

        /// <summary>
        /// The license definition.
        /// </summary>
        public const string LicenseRequirements = "LicenseRequirements";

        /// <summary>
        /// Any of these license definition names is sufficient.
        /// </summary>
        public const string AnyLicenses = "AnyLicenses";

        /// <summary>
        /// All of these license definition names are required.
        /// </summary>
        public const string AllLicenses = "AllLicenses";

        /// <summary>
        /// None of these required.
        /// </summary>
        public const string NoneOfLicenses = "NoneOfLicenses";

        /// <summary>
        /// The license.
        /// </summary>
        public const string License = "License";

        /// <summary>
        /// The licenses.
        /// </summary>
        public const string Licenses = "Licenses";

        /// <summary>
        /// The license name.
        /// </summary>
        public const string Name = "Name";

        /// <summary>
        /// The license label.
        /// </summary>
        public const string Label = "Label";

        /// <summary>
        /// The unlicensed operations.
        /// </summary>
        public const string UnlicensedOperations = "UnlicensedOperations";
    }
}
