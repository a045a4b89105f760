/*
 * Extends the product license summary with the license type, the list of purchase batches and the
 * per-user license list. Both lists start empty.
 */
using alnevan.galnelio.app;
using System.Collections.Generic;

namespace alnevan.galnelio.license
{
    public class ProductLicenseInfo : ProductLicenseInfoSimple
    {
        public LicenseType LicenseType { get; set; }

        public List<LicenseBatchInfo> LicenseBatches { get; set; }

        public List<UserLicenseInfo> UserLicenseInfos { get; set; }

        public ProductLicenseInfo()
        {
            LicenseBatches = new List<LicenseBatchInfo>();
            UserLicenseInfos = new List<UserLicenseInfo>();
        }
    }
}
