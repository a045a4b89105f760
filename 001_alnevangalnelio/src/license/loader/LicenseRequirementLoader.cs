/*
 * Maps a LicenseRequirement to XML with up to three child sections, AllLicenses, AnyLicenses and
 * NoneOfLicenses, each a list of License elements handled by LicenseInfoLoader. The same section
 * names are used for writing and reading, so a written requirement reads back into the matching
 * lists.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.appresource;

namespace alnevan.galnelio.license.loader
{
    public class LicenseRequirementLoader : AppResourceLoaderBase<LicenseRequirement>
    {
        public LicenseRequirementLoader() : base("LicenseRequirements", "LicenseRequirements")
        {
        }

        /// <summary>
        /// Each section is looked up by name, so their order in the XML does not matter. A missing
        /// section leaves that list unchanged, and one LicenseInfoLoader is reused for all three.
        /// </summary>
        protected override void createFromXml(XElement licenseRequirementXml, LicenseRequirement licenseRequirement)
        {
            LicenseInfoLoader licenseListLoader = new LicenseInfoLoader();
            XElement allLicensesXml = licenseRequirementXml.Element("AllLicenses");
            if (allLicensesXml != null) 
            {
                licenseRequirement.AllLicenses = licenseListLoader.CreateListFromXml(allLicensesXml).ToList();
            }
            XElement anyLicensesXml = licenseRequirementXml.Element("AnyLicenses");
            if (anyLicensesXml != null) 
            {
                licenseRequirement.AnyLicenses = licenseListLoader.CreateListFromXml(anyLicensesXml).ToList();
            }
            XElement noneOfLicensesXml = licenseRequirementXml.Element("NoneOfLicenses");
            if (noneOfLicensesXml != null) 
            {
                licenseRequirement.NoneOfLicenses = licenseListLoader.CreateListFromXml(noneOfLicensesXml).ToList();
            }
        }

        /// <summary>
        /// Sections are written in the order all, any, none, and a null or empty list produces no
        /// section. For example, a requirement with two AllLicenses entries and empty other lists
        /// yields one AllLicenses element holding two License elements.
        /// </summary>
        protected override void createXml(LicenseRequirement licenseRequirement, XElement licenseRequirementXml)
        {
            LicenseInfoLoader licenseInfoLoader = new LicenseInfoLoader();
            if (licenseRequirement.AllLicenses != null && licenseRequirement.AllLicenses.Count > 0) 
            {
                licenseRequirementXml.Add(licenseInfoLoader.CreateListXml(licenseRequirement.AllLicenses, "AllLicenses", "License"));
            }
            if (licenseRequirement.AnyLicenses != null && licenseRequirement.AnyLicenses.Count > 0)
            {
                licenseRequirementXml.Add(licenseInfoLoader.CreateListXml(licenseRequirement.AnyLicenses, "AnyLicenses", "License"));
            }
            if (licenseRequirement.NoneOfLicenses != null && licenseRequirement.NoneOfLicenses.Count > 0)
            {
                licenseRequirementXml.Add(licenseInfoLoader.CreateListXml(licenseRequirement.NoneOfLicenses, "NoneOfLicenses", "License"));
            }
        }
    }
}
