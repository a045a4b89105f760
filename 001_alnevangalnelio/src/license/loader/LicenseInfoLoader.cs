/*
 * Reads and writes LicenseInfo as XML, nesting the unlicensed operations through
 * AppOperationLoader. LicenseRequirementLoader uses it for each of its three license lists.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.app.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.license.loader
{
    public class LicenseInfoLoader : LoaderBase<LicenseInfo>
    {
        public LicenseInfoLoader() : base("License", "Licenses")
        {
        }

        protected override void createFromXml(XElement licenseXml, LicenseInfo license)
        {
            license.Name = licenseXml.GetString("Name");
            license.Label = licenseXml.GetString("Label");
            // Without an UnlicensedOperations element, the list is left as it was rather than
            // replaced.
            XElement unlicensedOperationsXml = licenseXml.Element("UnlicensedOperations");
            if (unlicensedOperationsXml != null) 
            {
                AppOperationLoader appOperationLoader = new AppOperationLoader();
                license.UnlicensedOperations = appOperationLoader.CreateListFromXml(unlicensedOperationsXml).ToList();
            }
        }

        protected override void createXml(LicenseInfo license, XElement licenseXml)
        {
            licenseXml.SetValue("Name", license.Name);
            licenseXml.SetValue("Label", license.Label);
            // A null or empty list writes no UnlicensedOperations element, and on reading that
            // leaves the list untouched. Empty and missing therefore both read back as whatever
            // list the object already had.
            if (license.UnlicensedOperations != null && license.UnlicensedOperations.Count > 0) 
            {
                AppOperationLoader appOperationLoader = new AppOperationLoader();
                licenseXml.Add(appOperationLoader.CreateListXml(license.UnlicensedOperations, "UnlicensedOperations", "Operation"));
            }
        }
    }
}
