/*
 * Converts a ProductRequirements object to and from XML. It handles two boolean flags, an optional
 * list of named software requirements and an optional list of app host types, which
 * AppHostTypeLoader reads and writes. Reading and writing use the same element names, so what
 * createXml writes can be read back by createFromXml.
 */
using alnevan.galnelio.utility;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.session;

namespace alnevan.galnelio.app.loader
{
    public class ProductRequirementsLoader : alnevan.galnelio.loader.LoaderBase<ProductRequirements>
    {
        public ProductRequirementsLoader(SessionInstance session) : base("Requirements", "Requirements", session)
        {
        }

        protected override void createFromXml(XElement productRequirementsXml, ProductRequirements appRequirements)
        {
            appRequirements.Browser = productRequirementsXml.GetBool("Browser");
            appRequirements.PlatformLicense = productRequirementsXml.GetBool("PlatformLicense");

            // Software Requirements
            XElement softwareRequirementsXml = productRequirementsXml.Element("SoftwareRequirements");
            // When the SoftwareRequirements element is absent, the list is left as it was; entries
            // are appended with Add, so the list must already exist.
            if (softwareRequirementsXml != null)
            {
                foreach (XElement softwareRequirementXml in softwareRequirementsXml.Elements("SoftwareRequirement"))
                {
                    // Only Name is read from each entry; any other child elements are ignored.
                    string name = softwareRequirementXml.GetString("Name");
                    ProductSoftwareRequirement requirement = new ProductSoftwareRequirement()
                    {
                        Name = name
                    };
                    appRequirements.SoftwareRequirements.Add(requirement);
                }
            }

            var appHostTypesXml = productRequirementsXml.Element("AppHostTypes");
            if (appHostTypesXml != null)
            {
                // The AppHostTypes list is replaced rather than appended to; if the element is
                // missing, the earlier value stays.
                appRequirements.AppHostTypes = new AppHostTypeLoader().CreateListFromXml(appHostTypesXml).ToList();
            }
        }

        protected override void createXml(ProductRequirements productRequirements, XElement productRequirementsXml)
        {
            productRequirementsXml.SetValue("Browser", productRequirements.Browser);
            productRequirementsXml.SetValue("PlatformLicense", productRequirements.PlatformLicense);

            // A null or empty list writes no SoftwareRequirements element. Reading then leaves the
            // list untouched, so empty and missing lists come back the same way.
            if (productRequirements.SoftwareRequirements != null && productRequirements.SoftwareRequirements.Count > 0)
            {
                XElement softwareRequirementsXml = new XElement("SoftwareRequirements");
                foreach(ProductSoftwareRequirement softwareRequirement in productRequirements.SoftwareRequirements)
                {
                    XElement softwareRequirementXml = new XElement("SoftwareRequirement");
                    softwareRequirementXml.SetValue("Name", softwareRequirement.Name);
                    softwareRequirementsXml.Add(softwareRequirementXml);
                }
                productRequirementsXml.Add(softwareRequirementsXml);
            }

            // Host types follow the same rule: nothing is written when the list is null or empty.
            if (productRequirements.AppHostTypes != null && productRequirements.AppHostTypes.Count > 0)
            {
                var appHostTypesXml = new AppHostTypeLoader().CreateListXml(productRequirements.AppHostTypes);
                productRequirementsXml.Add(appHostTypesXml);
            }
        }
    }
}
