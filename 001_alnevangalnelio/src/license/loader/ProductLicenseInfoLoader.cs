/*
 * Converts the product license reply to and from XML. The nested batch list goes to
 * LicenseBatchInfoLoader and the user list to UserLicenseInfoLoader, each built with this loader's
 * Session. LicenseController uses it to parse the ProductLicenseInfo element of a
 * GetDomainProductLicenseInfo reply.
 */
using alnevan.galnelio.app;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;
using System.Linq;
using System.Xml.Linq;

namespace alnevan.galnelio.license.loader
{
    public class ProductLicenseInfoLoader : LoaderBase<ProductLicenseInfo>
    {
        public ProductLicenseInfoLoader(SessionInstance sessionInstance) : base("ProductLicenseInfo", "ProductLicenseInfos", sessionInstance)
        {
        }

        /// <summary>
        /// Reads the names, the three counts and the license type. PurchasedDate, RenewalDate and
        /// RenewalPeriodInMonths are not read here and keep whatever values the object already has.
        /// </summary>
        protected override void createFromXml(XElement productLicenseInfoXml, ProductLicenseInfo productLicenseInfo)
        {
            productLicenseInfo.ProductLabel = productLicenseInfoXml.GetString("ProductLabel");
            productLicenseInfo.ProductName = productLicenseInfoXml.GetString("ProductName");
            productLicenseInfo.TotalLicenses = productLicenseInfoXml.GetLong("TotalLicenses");
            productLicenseInfo.AssignedLicenses = productLicenseInfoXml.GetLong("AssignedLicenses");
            productLicenseInfo.AvailableLicenses = productLicenseInfoXml.GetLong("AvailableLicenses");
            // LicenseType.Default is passed as the fallback value for GetEnum.
            productLicenseInfo.LicenseType = productLicenseInfoXml.GetEnum<LicenseType>("LicenseType", LicenseType.Default);
            // Each nested list is replaced only when its element is present; otherwise the
            // existing list is kept.
            XElement licenseBatchInfosXml = productLicenseInfoXml.Element("LicenseBatchInfos");
            if (licenseBatchInfosXml != null)
            {
                LicenseBatchInfoLoader licenseBatchInfoLoader = new LicenseBatchInfoLoader(Session);
                productLicenseInfo.LicenseBatches = licenseBatchInfoLoader.CreateListFromXml(licenseBatchInfosXml).ToList();
            }
            XElement userLicenseInfosXml = productLicenseInfoXml.Element("UserLicenseInfos");
            if (userLicenseInfosXml != null)
            {
                UserLicenseInfoLoader userLicenseInfoLoader = new UserLicenseInfoLoader(Session);
                productLicenseInfo.UserLicenseInfos = userLicenseInfoLoader.CreateListFromXml(userLicenseInfosXml).ToList();
            }
        }

        /// <summary>
        /// Writes the same fields createFromXml reads. The batch and user lists are written
        /// whenever they are non-null, even when empty, and without explicit element names, unlike
        /// LicenseRequirementLoader. Reading looks for LicenseBatchInfos and UserLicenseInfos, so
        /// those names must be what the list loaders produce.
        /// </summary>
        protected override void createXml(ProductLicenseInfo productLicenseInfo, XElement productLicenseInfoXml)
        {
            productLicenseInfoXml.SetValue("ProductLabel", productLicenseInfo.ProductLabel);
            productLicenseInfoXml.SetValue("ProductName", productLicenseInfo.ProductName);
            productLicenseInfoXml.SetValue("TotalLicenses", productLicenseInfo.TotalLicenses, 0);
            productLicenseInfoXml.SetValue("AssignedLicenses", productLicenseInfo.AssignedLicenses, 0);
            productLicenseInfoXml.SetValue("AvailableLicenses", productLicenseInfo.AvailableLicenses, 0);
            productLicenseInfoXml.SetValue("LicenseType", productLicenseInfo.LicenseType);
            if (productLicenseInfo.LicenseBatches != null)
            {
                LicenseBatchInfoLoader licenseBatchInfoLoader = new LicenseBatchInfoLoader(Session);
                productLicenseInfoXml.Add(licenseBatchInfoLoader.CreateListXml(productLicenseInfo.LicenseBatches));
            }
            if (productLicenseInfo.UserLicenseInfos != null)
            {
                UserLicenseInfoLoader userLicenseInfoLoader = new UserLicenseInfoLoader(Session);
                productLicenseInfoXml.Add(userLicenseInfoLoader.CreateListXml(productLicenseInfo.UserLicenseInfos));
            }
        }
    }
}
